/*
 * Static factories that build Infragistics embeddable grid cell editors, each from a fresh
 * DefaultEditorOwnerSettings whose DataType comes from GetType's mapping of a type name. Callers
 * pass names such as "String" or "DateTime" and get back a text, colour, font, mask, option-set,
 * check, date or combo editor set up for that type.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJDataGridCreator 的摘要说明。
	/// </summary>
	public class HJDataGridCreator
	{
		public HJDataGridCreator()
		{
		}

		public static EmbeddableEditorBase CreateLabel(string dataType)
		{
			EmbeddableEditorBase editor=null;
			DefaultEditorOwnerSettings setting=new DefaultEditorOwnerSettings();
			setting.DataType = GetType(dataType) ;			
			editor=new EditorWithText(new DefaultEditorOwner(setting)); 
			return editor;
		}

		
		public static EmbeddableEditorBase CreateColor(string dataType)
		{
			EmbeddableEditorBase editor=null;
			DefaultEditorOwnerSettings setting=new DefaultEditorOwnerSettings();
			setting.DataType = GetType(dataType) ;			
			editor=new ColorPickerEditor(new DefaultEditorOwner(setting)); 
			return editor;
		}

		public static EmbeddableEditorBase CreateFont(string dataType)
		{
			EmbeddableEditorBase editor=null;
			DefaultEditorOwnerSettings setting=new DefaultEditorOwnerSettings();
			ValueList valueList=new ValueList();
			setting.DataType = GetType(dataType) ;			
			// Fills the value list with the name of every font family installed on the machine, in
			// the order FontFamily.Families returns them.
			for (int i=0;i<FontFamily.Families.Length;i++)
			{
				valueList.ValueListItems.Add(FontFamily.Families[i].Name);
			}
			setting.ValueList=valueList;
			editor=new FontNameEditor(new DefaultEditorOwner(setting)); 
			return editor;
		}
		/// <summary>
		/// maskType becomes the MaskInput pattern of the settings handed to the editor's owner.
		/// </summary>
		public static EmbeddableEditorBase CreateMask(string dataType,string maskType)
		{
			EmbeddableEditorBase editor=null;
			DefaultEditorOwnerSettings setting=new DefaultEditorOwnerSettings();
			setting.DataType = GetType(dataType) ;			
			editor=new EditorWithMask(new DefaultEditorOwner(setting)); 
			setting.MaskInput=maskType;
			return editor;
		}
		/// <summary>
		/// The value list maps true to checkParm and false to unCheckParm, so the two option texts
		/// stand for a boolean cell value.
		/// </summary>
		public static EmbeddableEditorBase CreateRadio(string dataType,string checkParm,string unCheckParm)
		{
			EmbeddableEditorBase editor =null;
			DefaultEditorOwnerSettings setting=new DefaultEditorOwnerSettings();
			setting.DataType = GetType(dataType) ;			
			ValueList valueList=new ValueList();
			valueList.ValueListItems.Add(true,checkParm);
			valueList.ValueListItems.Add(false,unCheckParm);
			setting.ValueList=valueList;
			editor=new OptionSetEditor(new DefaultEditorOwner(setting)); 
			return editor;
		}
		/// <summary>
		/// dataType is not used here: the editor is always bound to bool, allows two states only
		/// and centres the box.
		/// </summary>
		public static EmbeddableEditorBase CreateCheckBox(string dataType)
		{
			EmbeddableEditorBase editor=null;
			DefaultEditorOwnerSettings setting=new DefaultEditorOwnerSettings();
			setting.DataType = typeof(bool);			
			editor=new CheckEditor(new DefaultEditorOwner(setting)); 
			((CheckEditor)editor).ThreeState=false;
			((CheckEditor)editor).CheckAlign=ContentAlignment.MiddleCenter;
			return editor;
		}
		/// <summary>
		/// Like CreateCheckBox, but the type comes from dataType and a third, indeterminate state
		/// is allowed.
		/// </summary>
		public static EmbeddableEditorBase CreateTriCheckBox(string dataType)
		{
			EmbeddableEditorBase editor=null;
			DefaultEditorOwnerSettings setting=new DefaultEditorOwnerSettings();
			setting.DataType = GetType(dataType);			
			editor=new CheckEditor(new DefaultEditorOwner(setting)); 
			((CheckEditor)editor).ThreeState=true;
			((CheckEditor)editor).CheckAlign=ContentAlignment.MiddleCenter;
			return editor;
		}
		/// <summary>
		/// Here maskType sets the display Format string rather than an input mask.
		/// </summary>
		public static EmbeddableEditorBase CreateDateTime(string dataType,string maskType)
		{
			EmbeddableEditorBase editor=null;
			DefaultEditorOwnerSettings setting=new DefaultEditorOwnerSettings();
			setting.DataType = GetType(dataType) ;	
			setting.Format=maskType;
			editor=new DateTimeEditor(new DefaultEditorOwner(setting)); 
			return editor;
		}
		public static EmbeddableEditorBase CreateDropDown(string dataType)
		{
			EmbeddableEditorBase editor=null;
			DefaultEditorOwnerSettings setting=new DefaultEditorOwnerSettings();
			setting.DataType = GetType(dataType) ;			
			editor=new EditorWithCombo(new DefaultEditorOwner(setting)); 
			return editor;
		}
		/// <summary>
		/// Matching is exact and case-sensitive: "Int" gives int, while "int", "Int32" or null fall
		/// through to string.
		/// </summary>
		public static Type GetType(string parm)
		{
			switch (parm)
			{
				case "String":
					return typeof(string);
				case "Double":
					return typeof(double);
				case "Int":
					return typeof(int);
				case "Decimal":
					return typeof(decimal);
				case "DateTime":
					return typeof(System.DateTime);
				case "Bool":
					return typeof(bool);
				case "Color":
					return typeof(System.Drawing.Color);

			}
			return typeof(string);
		}
	}
}
