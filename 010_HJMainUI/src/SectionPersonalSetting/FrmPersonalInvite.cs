/*
 * Lets the current user keep a list of invite phrases in the shared local InviteWord table, with
 * the grid showing only that user's rows. Add, edit and delete change the table in memory and set
 * IsChange. SaveData sends the text of every grid row to the business control. The completion
 * handler, subscribed on Load and removed on Dispose, then replaces the local table with the
 * returned data set. Closing the form calls CancelData, which rejects whatever was not accepted.
 * The state and editInviteRow fields track a pending edit: double-click sets them, and add,
 * delete, cancel and edit reset them.
 */
namespace HJMainUI.SectionPersonalSetting
{
    using HJCommon;
    using HJCommon.Communication;
    using HJCommon.DataAccess;
    using HJCommon.Helper;
    using HJCommon.HJBusiness;
    using HJMainUI.HJControls;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinGrid;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Appearance = Infragistics.Win.Appearance;
    using Helper = HJCommon.Helper;
    using InviteWordRow = HJCommon.DataAccess.DataSetInviteWord.InviteWordRow;

    public class FrmPersonalInvite : FrmPersonalBase
    {
        private HJBaseButton buttonDelete;
        private IContainer components = null;
        private DataView dv = null;
        private System.Windows.Forms.ErrorProvider errorProvider2;
        private HJGroupBox groupBox1;
        private HJAddEditButton hjAddEditButton1;
        private HJBaseButton hjBaseButton1;
        private HJRichDataGrid hjRichDataGrid1;
        /// <summary>
        /// Counter for new row IDs; it starts at zero for each form instance and only grows.
        /// </summary>
        private int maxNo = 0;
        private Panel panel1;
        /// <summary>
        /// Decides whether Enter in the text box adds a phrase or saves the pending edit.
        /// </summary>
        private State state = State.Add;
        /// <summary>
        /// The row being edited; null means no edit is pending, so EditClicked leaves the table
        /// alone.
        /// </summary>
        private HJCommon.DataAccess.DataSetInviteWord.InviteWordRow editInviteRow = null;
        private TextBox textBoxAddInvite;

        public FrmPersonalInvite()
        {
            this.InitializeComponent();
            base.SettingType = HJMainUI.SectionPersonalSetting.SettingType.Invite;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.InviteWordSetAddedCompleted -= new InviteWordSetAddedCompletedEventHandler(this.IhjBusinessControl_InviteWordSetAddedCompleted);
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmPersonalInvite_Load(object sender, EventArgs e)
        {
            this.hjRichDataGrid1.Create();
            // Accepting here sets the baseline for CancelData's RejectChanges, so closing undoes
            // only changes made on this form.
            Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.AcceptChanges();
            this.BindingSource();
            // Shows only rows whose OperID equals the current user id; for user u1 the filter is
            // OperID='u1'.
            this.dv.RowFilter = Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.OperIDColumn.ColumnName.Trim() + "='" + HJSession.Instance.Credential.UserId + "'";
            this.hjRichDataGrid1.DataSource = this.dv;
            this.textBoxAddInvite.Focus();
            Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.InviteWordSetAddedCompleted += new InviteWordSetAddedCompletedEventHandler(this.IhjBusinessControl_InviteWordSetAddedCompleted);
        }

        private void BindingSource()
        {
            this.dv = new DataView();
            // dv ends up as the table's DefaultView, so the filter set in Load sits on that shared
            // view and survives the rebinding after a save.
            this.dv = Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.DefaultView;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Counts only the rows the filtered grid shows, so each user can hold at most 10
            // phrases.
            if (this.hjRichDataGrid1.Rows.Count >= 10)
            {
                Helper.MsgBoxHelper.ShowInformation(Helper.ResourceHelper.Instance.GetString("FrmPersonalInviteLanguageAdd"));
            }
            else if (Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.Select(Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.MessageContentColumn.ColumnName + "='" + this.textBoxAddInvite.Text.Replace("'", "''") + "'").Length > 0)
            {
                // Reached when any row in the table, for any user, already has this exact
                // untrimmed text. Single quotes are doubled so the text stays valid inside the
                // filter expression.
                this.textBoxAddInvite.Focus();
                Helper.MsgBoxHelper.ShowInformation(Helper.ResourceHelper.Instance.GetString("FrmPersonalInviteLanguageSame"));
            }
            else if (this.textBoxAddInvite.Text.Trim() == "")
            {
                // Text that is blank after trimming lands here, because the duplicate check runs
                // first.
                this.errorProvider2.SetError(this.textBoxAddInvite, "Can't Empty");
            }
            else
            {
                // IDs come from a counter that starts at zero each time the form is created and
                // steps over the IDs the table already holds, so edit and delete find this row.
                do
                {
                    this.maxNo++;
                }
                while (Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.Select(Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.IDColumn.ColumnName + "='" + this.maxNo + "'").Length > 0);
                InviteWordRow row = Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.NewInviteWordRow();
                row.LanguageID = HJSession.Instance.LangueId;
                row.OperID = HJSession.Instance.Credential.UserId;
                row.MessageContent = this.textBoxAddInvite.Text.Trim();
                // ShowOrder places the new row after the user's existing rows; see GetMaxShowOrder
                // for the arithmetic.
                row.ShowOrder = this.GetMaxShowOrder();
                row.MsgType = "B";
                row.ID = this.maxNo.ToString();
                // The row is added to the shared table in Added state, so RejectChanges in
                // CancelData removes it unless a save is accepted first.
                this.dv.Table.Rows.Add(row);
                this.textBoxAddInvite.Text = "";
                base.IsChange = true;
                this.state = State.Add;
                this.textBoxAddInvite.Focus();
                base.ClearFeedBackContent();
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Refuses when exactly one row is visible, so the user keeps at least one phrase.
            if (this.hjRichDataGrid1.Rows.Count == 1)
            {
                Helper.MsgBoxHelper.ShowInformation(Helper.ResourceHelper.Instance.GetString("SMainUICanNotDeleteLastInviteWord"));
            }
            else
            {
                if (this.hjRichDataGrid1.ActiveRow != null)
                {
                    int activeRowIndex;
                    InviteWordRow row = hjRichDataGrid1.FindRowFromDataView("ID") as InviteWordRow;

                    // Any pending edit is dropped, because the edited row may be the one being
                    // deleted.
                    this.state = State.Add;
                    this.hjAddEditButton1.AddEdit = true;
                    this.editInviteRow = null;

                    if (row != null)
                    {
                        // The index is read before Delete, since the deleted row leaves the
                        // filtered view; the same index is then re-activated.
                        activeRowIndex = this.hjRichDataGrid1.ActiveRow.Index;
                        row.Delete();

                        this.hjRichDataGrid1.ActiveCurrentRow(activeRowIndex);
                    }
                }

                base.IsChange = true;
                this.textBoxAddInvite.Text = "";
                this.textBoxAddInvite.Focus();
                base.ClearFeedBackContent();
            }
        }

        /// <summary>
        /// Returns the highest ShowOrder among the user's current rows, with a floor of 1, plus 2.
        /// Orders 3 and 5 give 7; no rows gives 3.
        /// </summary>
        private int GetMaxShowOrder()
        {
            int num = 1;
            DataRow[] rowArray = Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.Select(Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.OperIDColumn.ColumnName.Trim() + " = '" + HJSession.Instance.Credential.UserId + "'");
            foreach (DataRow row in rowArray)
            {
                InviteWordRow row2 = (InviteWordRow)row;
                if (row2.ShowOrder > num)
                {
                    num = row2.ShowOrder;
                }
            }
            return (num += 2);
        }

        private void hjAddEditButton1_EditClicked(object sender, EventArgs e)
        {
            if (this.editInviteRow != null)
            {
                // Unlike add, the text is stored as typed, with no trimming and no empty or
                // duplicate check.
                this.editInviteRow.MessageContent = this.textBoxAddInvite.Text;

                this.state = State.Add;
                this.hjAddEditButton1.AddEdit = true;

                this.editInviteRow = null;

                this.textBoxAddInvite.Text = "";
            }

            // With no edit pending, this only refocuses the text box and marks the form changed.
            this.textBoxAddInvite.Focus();
            base.ClearFeedBackContent();
            base.IsChange = true;
        }

        private void hjBaseButton1_Click(object sender, EventArgs e)
        {
            // Drops a pending edit without touching the table and returns the button to add mode.
            this.hjAddEditButton1.AddEdit = true;
            this.textBoxAddInvite.Text = "";

            this.state = State.Add;
            this.editInviteRow = null;

            this.textBoxAddInvite.Focus();

        }

        private void hjRichDataGrid1_CellDoubleClicked(EventArgs e)
        {
            if (this.hjRichDataGrid1.ActiveRow != null)
            {
                // Double-click loads the row's text into the text box and switches both the button
                // and Enter to edit.
                this.editInviteRow = hjRichDataGrid1.FindRowFromDataView("ID") as InviteWordRow;
                if (this.editInviteRow == null)
                {
                    return;
                }

                this.state = State.Edit;
                this.textBoxAddInvite.Text = editInviteRow.MessageContent;
                this.hjAddEditButton1.AddEdit = false;

                this.textBoxAddInvite.Focus();
                base.ClearFeedBackContent();
            }
        }

        private void hjRichDataGrid1_DeletePressKeyUp(KeyEventArgs e)
        {
            // The Delete key reuses the button handler only while the button is enabled; that
            // handler ignores its null arguments.
            if (this.buttonDelete.Enabled)
            {
                this.buttonDelete_Click(null, null);
            }
        }

        private void IhjBusinessControl_InviteWordSetAddedCompleted(string errMsg, HJCommon.DataAccess.DataSetInviteWord ds)
        {
            // A null or empty errMsg counts as success.
            if (FunctionUtility.Instance.IsNullOrEmpty(errMsg))
            {
                // Clearing before the merge leaves the table holding only the returned rows.
                // AcceptChanges then marks them unchanged, so the CancelData call on close keeps
                // them.
                Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.Rows.Clear();
                Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.Merge(ds);
                Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.AcceptChanges();

                this.BindingSource();

                base.IsSaveSuccess = true;
                base.ErrMsg = "";
                base.OnSaveSuccess();

                // IsChange is cleared only after OnSaveSuccess has run.
                base.IsChange = false;
            }
            else
            {
                // On failure the local rows keep their pending changes, so closing the form still
                // rejects them.
                base.IsSaveSuccess = false;
                base.ErrMsg = errMsg;
                base.OnSaveFailure();
            }
        }

        /// <summary>
        /// Besides layout, this wires Add/Edit, Cancel, Delete, the grid's double-click and Delete
        /// key, Enter in the text box, and Load to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            Appearance appearance = new Appearance();
            Appearance appearance2 = new Appearance();
            Appearance appearance3 = new Appearance();
            Appearance appearance4 = new Appearance();
            Appearance appearance5 = new Appearance();
            Appearance appearance6 = new Appearance();
            Appearance appearance7 = new Appearance();
            Appearance appearance8 = new Appearance();
            Appearance appearance9 = new Appearance();
            Appearance appearance10 = new Appearance();
            Appearance appearance11 = new Appearance();
            Appearance appearance12 = new Appearance();
            Appearance appearance13 = new Appearance();
            Appearance appearance14 = new Appearance();
            Appearance appearance15 = new Appearance();
            Appearance appearance16 = new Appearance();
            Appearance appearance17 = new Appearance();
            Appearance appearance18 = new Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook look = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Appearance appearance19 = new Appearance();
            Appearance appearance20 = new Appearance();
            Appearance appearance21 = new Appearance();
            Appearance appearance22 = new Appearance();
            this.panel1 = new Panel();
            this.hjBaseButton1 = new HJBaseButton();
            this.hjAddEditButton1 = new HJAddEditButton();
            this.textBoxAddInvite = new TextBox();
            this.groupBox1 = new HJGroupBox();
            this.hjRichDataGrid1 = new HJRichDataGrid();
            this.buttonDelete = new HJBaseButton();
            this.errorProvider2 = new System.Windows.Forms.ErrorProvider();
            this.panel1.SuspendLayout();
            this.groupBox1.BeginInit();
            this.groupBox1.SuspendLayout();
            this.hjRichDataGrid1.BeginInit();
            base.SuspendLayout();
            this.panel1.Controls.Add(this.hjBaseButton1);
            this.panel1.Controls.Add(this.hjAddEditButton1);
            this.panel1.Controls.Add(this.textBoxAddInvite);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.buttonDelete);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x238, 0x1c7);
            this.panel1.TabIndex = 0;

            this.hjBaseButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            appearance.BackColor = Color.FromArgb(0xf5, 0xf5, 0xf5);
            appearance.BackColor2 = Color.FromArgb(180, 0xaf, 0xbe);
            appearance.BackColorAlpha = Alpha.Opaque;
            appearance.BackGradientStyle = GradientStyle.Vertical;
            appearance.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance.TextVAlign = VAlign.Middle;

            this.hjBaseButton1.Appearance = appearance;
            this.hjBaseButton1.ControlContainer = null;
            this.hjBaseButton1.Cursor = Cursors.Hand;
            this.hjBaseButton1.DefaultProperty = true;
            this.hjBaseButton1.FlatMode = true;
            appearance2.BackColor = Color.White;
            appearance2.BackColor2 = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance2.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance2.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.hjBaseButton1.HotTrackAppearance = appearance2;
            this.hjBaseButton1.ImeMode = ImeMode.On;
            this.hjBaseButton1.Location = new Point(0x1d8, 0x18c);
            this.hjBaseButton1.Name = "hjBaseButton1";
            appearance3.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance3.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.hjBaseButton1.PressedAppearance = appearance3;
            this.hjBaseButton1.ShowFocusRect = false;
            this.hjBaseButton1.Size = new Size(60, 0x18);
            this.hjBaseButton1.SupportThemes = false;
            this.hjBaseButton1.TabIndex = 11;
            this.hjBaseButton1.Text = "取 消";
            this.hjBaseButton1.Click += new EventHandler(this.hjBaseButton1_Click);

            this.hjAddEditButton1.AddEdit = true;
            this.hjAddEditButton1.AddText = "添加邀请语";
            this.hjAddEditButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.hjAddEditButton1.EditText = "修改邀请语";
            this.hjAddEditButton1.Location = new Point(0x128, 0x18c);
            this.hjAddEditButton1.Name = "hjAddEditButton1";
            this.hjAddEditButton1.Size = new Size(0x56, 0x18);
            this.hjAddEditButton1.TabIndex = 10;
            this.hjAddEditButton1.AddClicked += new EventHandler(this.buttonAdd_Click);
            this.hjAddEditButton1.EditClicked += new EventHandler(this.hjAddEditButton1_EditClicked);

            this.textBoxAddInvite.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxAddInvite.Location = new Point(4, 0x16a);
            this.textBoxAddInvite.MaxLength = 100;
            this.textBoxAddInvite.Name = "textBoxAddInvite";
            this.textBoxAddInvite.Size = new Size(0x232, 21);
            this.textBoxAddInvite.TabIndex = 9;
            this.textBoxAddInvite.Text = "";
            this.textBoxAddInvite.KeyUp += new KeyEventHandler(this.textBoxAddInvite_KeyUp);

            appearance4.BorderColor = SystemColors.Control;
            appearance4.BorderColor3DBase = SystemColors.Control;
            this.groupBox1.Appearance = appearance4;
            this.groupBox1.BorderStyle = GroupBoxBorderStyle.RectangleEtched;
            appearance5.BackColor = Color.Transparent;
            appearance5.BackColor2 = Color.Transparent;
            appearance5.BackGradientStyle = GradientStyle.Vertical;
            appearance5.BorderColor = SystemColors.Control;
            appearance5.BorderColor3DBase = SystemColors.Control;
            this.groupBox1.ContentAreaAppearance = appearance5;
            this.groupBox1.Controls.Add(this.hjRichDataGrid1);
            this.groupBox1.DefaultProperty = true;
            this.groupBox1.Dock = DockStyle.Top;
            appearance6.BackColor = Color.Transparent;
            appearance6.BackColor2 = Color.Transparent;
            this.groupBox1.HeaderAppearance = appearance6;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x238, 360);
            this.groupBox1.SupportThemes = false;
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "邀请语";

            this.hjRichDataGrid1.Cursor = Cursors.Default;
            this.hjRichDataGrid1.DefaultProperty = false;
            appearance7.BackColor = Color.White;
            appearance7.BackColor2 = Color.White;
            appearance7.BackGradientStyle = GradientStyle.ForwardDiagonal;
            appearance7.ForeColor = Color.Black;
            this.hjRichDataGrid1.DisplayLayout.Appearance = appearance7;
            this.hjRichDataGrid1.DisplayLayout.InterBandSpacing = 10;
            appearance8.BackColor = Color.White;
            this.hjRichDataGrid1.DisplayLayout.Override.AddRowAppearance = appearance8;
            this.hjRichDataGrid1.DisplayLayout.Override.AllowAddNew = AllowAddNew.Yes;
            this.hjRichDataGrid1.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            appearance9.BackColor = Color.Transparent;
            this.hjRichDataGrid1.DisplayLayout.Override.CardAreaAppearance = appearance9;
            this.hjRichDataGrid1.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            this.hjRichDataGrid1.DisplayLayout.Override.CellMultiLine = DefaultableBoolean.False;
            this.hjRichDataGrid1.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance10.BackColor = SystemColors.Control;
            appearance10.BackColor2 = SystemColors.Control;
            appearance10.BackGradientStyle = GradientStyle.Vertical;
            appearance10.ForeColor = Color.Black;
            appearance10.ThemedElementAlpha = Alpha.Transparent;
            this.hjRichDataGrid1.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.hjRichDataGrid1.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            appearance11.BackColor = Color.FromArgb(0xee, 0xf8, 0xff);
            appearance11.BackColor2 = Color.FromArgb(0xee, 0xf8, 0xff);
            appearance11.BackGradientStyle = GradientStyle.Vertical;
            this.hjRichDataGrid1.DisplayLayout.Override.RowAlternateAppearance = appearance11;
            appearance12.BorderColor = SystemColors.Control;
            this.hjRichDataGrid1.DisplayLayout.Override.RowAppearance = appearance12;
            appearance13.BackColor = SystemColors.Control;
            appearance13.BackColor2 = SystemColors.Control;
            appearance13.BackGradientStyle = GradientStyle.Vertical;
            this.hjRichDataGrid1.DisplayLayout.Override.RowSelectorAppearance = appearance13;
            this.hjRichDataGrid1.DisplayLayout.Override.RowSelectorWidth = 12;
            appearance14.BackColor = SystemColors.Highlight;
            appearance14.BackColor2 = SystemColors.Highlight;
            appearance14.BackGradientStyle = GradientStyle.Vertical;
            appearance14.ForeColor = SystemColors.HighlightText;
            this.hjRichDataGrid1.DisplayLayout.Override.SelectedRowAppearance = appearance14;
            this.hjRichDataGrid1.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
            appearance15.BorderColor = SystemColors.Control;
            appearance15.FontData.BoldAsString = "True";
            appearance15.ForeColor = SystemColors.Control;
            this.hjRichDataGrid1.DisplayLayout.Override.SummaryFooterAppearance = appearance15;
            appearance16.FontData.SizeInPoints = 10f;
            this.hjRichDataGrid1.DisplayLayout.Override.SummaryFooterCaptionAppearance = appearance16;
            this.hjRichDataGrid1.DisplayLayout.Override.SummaryFooterCaptionVisible = DefaultableBoolean.False;
            appearance17.BackColor = Color.White;
            appearance17.ForeColor = Color.FromArgb(98, 97, 121);
            this.hjRichDataGrid1.DisplayLayout.Override.SummaryValueAppearance = appearance17;
            appearance18.BackColor = Color.White;
            this.hjRichDataGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance18;
            this.hjRichDataGrid1.DisplayLayout.RowConnectorColor = SystemColors.Control;
            this.hjRichDataGrid1.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            appearance19.BackColor = SystemColors.Control;
            appearance19.BackColor2 = SystemColors.Control;
            appearance19.BackGradientStyle = GradientStyle.Vertical;
            appearance19.BorderColor = SystemColors.Control;
            appearance19.BorderColor3DBase = SystemColors.Control;
            look.Appearance = appearance19;
            this.hjRichDataGrid1.DisplayLayout.ScrollBarLook = look;
            this.hjRichDataGrid1.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            this.hjRichDataGrid1.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            this.hjRichDataGrid1.Dock = DockStyle.Fill;
            this.hjRichDataGrid1.ExecuteDefaultButtonClicked = true;
            this.hjRichDataGrid1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.hjRichDataGrid1.Location = new Point(3, 0x12);
            this.hjRichDataGrid1.Name = "hjRichDataGrid1";
            this.hjRichDataGrid1.Size = new Size(0x232, 0x14b);
            this.hjRichDataGrid1.TabIndex = 0;
            this.hjRichDataGrid1.TableName = "InviteWord";
            this.hjRichDataGrid1.DeletePressKeyUp += new DeletePressKeyUpEventHandler(this.hjRichDataGrid1_DeletePressKeyUp);
            this.hjRichDataGrid1.CellDoubleClicked += new CellDoubleClickedHandler(this.hjRichDataGrid1_CellDoubleClicked);

            this.buttonDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            appearance20.BackColor = Color.FromArgb(0xf5, 0xf5, 0xf5);
            appearance20.BackColor2 = Color.FromArgb(180, 0xaf, 0xbe);
            appearance20.BackColorAlpha = Alpha.Opaque;
            appearance20.BackGradientStyle = GradientStyle.Vertical;
            appearance20.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance20.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance20.TextVAlign = VAlign.Middle;

            this.buttonDelete.Appearance = appearance20;
            this.buttonDelete.ControlContainer = null;
            this.buttonDelete.Cursor = Cursors.Hand;
            this.buttonDelete.DefaultProperty = true;
            this.buttonDelete.FlatMode = true;
            appearance21.BackColor = Color.White;
            appearance21.BackColor2 = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance21.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance21.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.buttonDelete.HotTrackAppearance = appearance21;
            this.buttonDelete.ImeMode = ImeMode.On;
            this.buttonDelete.Location = new Point(0x180, 0x18c);
            this.buttonDelete.Name = "buttonDelete";
            appearance22.BorderColor = Color.FromArgb(0x74, 0x95, 0xcb);
            appearance22.BorderColor3DBase = Color.FromArgb(0x74, 0x95, 0xcb);
            this.buttonDelete.PressedAppearance = appearance22;
            this.buttonDelete.ShowFocusRect = false;
            this.buttonDelete.Size = new Size(0x55, 0x18);
            this.buttonDelete.SupportThemes = false;
            this.buttonDelete.TabIndex = 6;
            this.buttonDelete.Text = "删除邀请语";
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);

            this.errorProvider2.ContainerControl = this;
            base.AutoScaleBaseSize = new Size(6, 14);
            base.ClientSize = new Size(0x238, 0x1c7);
            base.Controls.Add(this.panel1);
            base.Name = "FrmPersonalInvite";
            this.Text = "邀请语";
            base.Load += new EventHandler(this.FrmPersonalInvite_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.EndInit();
            this.groupBox1.ResumeLayout(false);
            this.hjRichDataGrid1.EndInit();
            base.ResumeLayout(false);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Rejects whatever was not accepted; after a successful save the table is already
            // accepted, so nothing is undone.
            this.CancelData();
        }

        public override void SaveData()
        {
            base.SaveData();

            // This row is never added to the table; it only carries language, user and MsgType
            // into the request.
            InviteWordRow addInviteWordRow = Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.NewInviteWordRow();
            addInviteWordRow.LanguageID = HJSession.Instance.LangueId;
            addInviteWordRow.OperID = HJSession.Instance.Credential.UserId;
            addInviteWordRow.MsgType = "B";

            RecordItem inviteWordContent = new RecordItem();
            for (int row = 0; row < this.hjRichDataGrid1.Rows.Count; row++)
            {
                // Each entry is the row's text, a semicolon, then a GetMaxShowOrder value, for
                // example "Hello;7".
                subRecordItem content = new subRecordItem(this.hjRichDataGrid1.Rows[row].Cells["MessageContent"].Value.ToString() + ";" + this.GetMaxShowOrder());
                inviteWordContent.Add(content);
            }

            // Success or failure comes back through
            // IhjBusinessControl_InviteWordSetAddedCompleted, not through this call.
            Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.InviteWordSetAdd(addInviteWordRow, new RecordItem[] { inviteWordContent });
        }

        public override void CancelData()
        {
            // Rolls back added, edited and deleted rows of the shared table to the state of the
            // last AcceptChanges.
            Helper.DataAccessHelper.Instance.AccessCenter.LocalInviteWord.InviteWord.RejectChanges();
            base.CancelData();
        }

        private void textBoxAddInvite_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter acts as the Add or Edit button, depending on state.
            if (e.KeyCode == Keys.Return)
            {
                if (this.state == State.Edit)
                {
                    this.hjAddEditButton1_EditClicked(null, null);
                }
                else
                {
                    this.buttonAdd_Click(null, null);
                }
            }
        }
    }
}
