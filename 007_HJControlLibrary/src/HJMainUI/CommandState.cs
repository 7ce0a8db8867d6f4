/*
 * Numbers the command states 0 to 7 and adds alias names that reuse those values, so a switch
 * cannot have both Add and AddButton as cases.
 */
namespace HJMainUI
{
    public enum CommandState:int 
    { 
        NextStepButton=0,
        UpStepButton=1,
        NextRecordButton=2,
        UpRecordButton=3,
        GridViewSelectedIndexChange=4,
        AddButton=5,
        EditButton=6,
        None = 7,
        // 010 的视图使用的名称
        Add = AddButton,
        AddClicked = AddButton,
        SetStateAdd = AddButton,
        Edit = EditButton,
        EditClicked = EditButton,
        SetStateEdit = EditButton,
        Next = NextStepButton,
        NextStep = NextStepButton
    }
}
