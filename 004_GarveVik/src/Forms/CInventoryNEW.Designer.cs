namespace GarveVik.Forms
{
	partial class CInventoryNEW
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			this.TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.TableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
			this.FlowLayoutPanelButtonsLeft = new System.Windows.Forms.FlowLayoutPanel();
			this.ButtonPrint = new System.Windows.Forms.Button();
			this.LabelTooManyArticles = new System.Windows.Forms.Label();
			this.FlowLayoutPanelButtonsRight = new System.Windows.Forms.FlowLayoutPanel();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonSaveAndContinue = new System.Windows.Forms.Button();
			this.ButtonSave = new System.Windows.Forms.Button();
			this.TableLayoutPanelFilter = new System.Windows.Forms.TableLayoutPanel();
			this.ComboBoxLimit = new System.Windows.Forms.ComboBox();
			this.DateTimePickerDate = new System.Windows.Forms.DateTimePicker();
			this.MaskedTextBoxTime = new System.Windows.Forms.MaskedTextBox();
			this.LabelFilter = new System.Windows.Forms.Label();
			this.TextBoxFilter = new System.Windows.Forms.TextBox();
			this.LabelDate = new System.Windows.Forms.Label();
			this.LabelLimit = new System.Windows.Forms.Label();
			this.ButtonSearch = new System.Windows.Forms.Button();
			this.DataGridViewArticles = new System.Windows.Forms.DataGridView();
			this.ColumnArticleNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnArticleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnNewAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnNewPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnCurrency = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ButtonImport = new System.Windows.Forms.Button();
			this.TableLayoutPanel.SuspendLayout();
			this.TableLayoutPanelButtons.SuspendLayout();
			this.FlowLayoutPanelButtonsLeft.SuspendLayout();
			this.FlowLayoutPanelButtonsRight.SuspendLayout();
			this.TableLayoutPanelFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DataGridViewArticles)).BeginInit();
			this.SuspendLayout();
			// 
			// TableLayoutPanel
			// 
			this.TableLayoutPanel.ColumnCount = 1;
			this.TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanel.Controls.Add(this.TableLayoutPanelButtons, 0, 2);
			this.TableLayoutPanel.Controls.Add(this.TableLayoutPanelFilter, 0, 0);
			this.TableLayoutPanel.Controls.Add(this.DataGridViewArticles, 0, 1);
			this.TableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.TableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.TableLayoutPanel.Name = "TableLayoutPanel";
			this.TableLayoutPanel.RowCount = 3;
			this.TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel.Size = new System.Drawing.Size(934, 562);
			this.TableLayoutPanel.TabIndex = 0;
			// 
			// TableLayoutPanelButtons
			// 
			this.TableLayoutPanelButtons.AutoSize = true;
			this.TableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.TableLayoutPanelButtons.ColumnCount = 2;
			this.TableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanelButtons.Controls.Add(this.FlowLayoutPanelButtonsLeft, 0, 0);
			this.TableLayoutPanelButtons.Controls.Add(this.FlowLayoutPanelButtonsRight, 1, 0);
			this.TableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TableLayoutPanelButtons.Location = new System.Drawing.Point(0, 533);
			this.TableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
			this.TableLayoutPanelButtons.Name = "TableLayoutPanelButtons";
			this.TableLayoutPanelButtons.RowCount = 1;
			this.TableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanelButtons.Size = new System.Drawing.Size(934, 29);
			this.TableLayoutPanelButtons.TabIndex = 2;
			// 
			// FlowLayoutPanelButtonsLeft
			// 
			this.FlowLayoutPanelButtonsLeft.AutoSize = true;
			this.FlowLayoutPanelButtonsLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.FlowLayoutPanelButtonsLeft.Controls.Add(this.ButtonImport);
			this.FlowLayoutPanelButtonsLeft.Controls.Add(this.ButtonPrint);
			this.FlowLayoutPanelButtonsLeft.Controls.Add(this.LabelTooManyArticles);
			this.FlowLayoutPanelButtonsLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FlowLayoutPanelButtonsLeft.Location = new System.Drawing.Point(0, 0);
			this.FlowLayoutPanelButtonsLeft.Margin = new System.Windows.Forms.Padding(0);
			this.FlowLayoutPanelButtonsLeft.Name = "FlowLayoutPanelButtonsLeft";
			this.FlowLayoutPanelButtonsLeft.Size = new System.Drawing.Size(641, 29);
			this.FlowLayoutPanelButtonsLeft.TabIndex = 0;
			this.FlowLayoutPanelButtonsLeft.WrapContents = false;
			// 
			// ButtonPrint
			// 
			this.ButtonPrint.Location = new System.Drawing.Point(84, 3);
			this.ButtonPrint.Name = "ButtonPrint";
			this.ButtonPrint.Size = new System.Drawing.Size(75, 23);
			this.ButtonPrint.TabIndex = 1;
			this.ButtonPrint.Text = "Skriv ut";
			this.ButtonPrint.UseVisualStyleBackColor = true;
			this.ButtonPrint.Click += new System.EventHandler(this.ButtonPrint_Click);
			// 
			// LabelTooManyArticles
			// 
			this.LabelTooManyArticles.AutoSize = true;
			this.LabelTooManyArticles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelTooManyArticles.ForeColor = System.Drawing.Color.Red;
			this.LabelTooManyArticles.Location = new System.Drawing.Point(165, 8);
			this.LabelTooManyArticles.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
			this.LabelTooManyArticles.Name = "LabelTooManyArticles";
			this.LabelTooManyArticles.Size = new System.Drawing.Size(250, 13);
			this.LabelTooManyArticles.TabIndex = 2;
			this.LabelTooManyArticles.Text = "Det kan finnas fler artiklar än de som visas";
			this.LabelTooManyArticles.Visible = false;
			// 
			// FlowLayoutPanelButtonsRight
			// 
			this.FlowLayoutPanelButtonsRight.AutoSize = true;
			this.FlowLayoutPanelButtonsRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.FlowLayoutPanelButtonsRight.Controls.Add(this.ButtonCancel);
			this.FlowLayoutPanelButtonsRight.Controls.Add(this.ButtonSaveAndContinue);
			this.FlowLayoutPanelButtonsRight.Controls.Add(this.ButtonSave);
			this.FlowLayoutPanelButtonsRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FlowLayoutPanelButtonsRight.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.FlowLayoutPanelButtonsRight.Location = new System.Drawing.Point(641, 0);
			this.FlowLayoutPanelButtonsRight.Margin = new System.Windows.Forms.Padding(0);
			this.FlowLayoutPanelButtonsRight.Name = "FlowLayoutPanelButtonsRight";
			this.FlowLayoutPanelButtonsRight.Size = new System.Drawing.Size(293, 29);
			this.FlowLayoutPanelButtonsRight.TabIndex = 1;
			this.FlowLayoutPanelButtonsRight.WrapContents = false;
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(215, 3);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ButtonCancel.TabIndex = 2;
			this.ButtonCancel.Text = "Avbryt";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// ButtonSaveAndContinue
			// 
			this.ButtonSaveAndContinue.Enabled = false;
			this.ButtonSaveAndContinue.Location = new System.Drawing.Point(84, 3);
			this.ButtonSaveAndContinue.Name = "ButtonSaveAndContinue";
			this.ButtonSaveAndContinue.Size = new System.Drawing.Size(125, 23);
			this.ButtonSaveAndContinue.TabIndex = 1;
			this.ButtonSaveAndContinue.Text = "Spara och fortsätt";
			this.ButtonSaveAndContinue.UseVisualStyleBackColor = true;
			this.ButtonSaveAndContinue.Click += new System.EventHandler(this.ButtonSaveAndContinue_Click);
			// 
			// ButtonSave
			// 
			this.ButtonSave.Enabled = false;
			this.ButtonSave.Location = new System.Drawing.Point(3, 3);
			this.ButtonSave.Name = "ButtonSave";
			this.ButtonSave.Size = new System.Drawing.Size(75, 23);
			this.ButtonSave.TabIndex = 0;
			this.ButtonSave.Text = "Spara";
			this.ButtonSave.UseVisualStyleBackColor = true;
			this.ButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
			// 
			// TableLayoutPanelFilter
			// 
			this.TableLayoutPanelFilter.AutoSize = true;
			this.TableLayoutPanelFilter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.TableLayoutPanelFilter.ColumnCount = 8;
			this.TableLayoutPanelFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanelFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanelFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanelFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanelFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanelFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanelFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanelFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanelFilter.Controls.Add(this.ComboBoxLimit, 6, 0);
			this.TableLayoutPanelFilter.Controls.Add(this.DateTimePickerDate, 3, 0);
			this.TableLayoutPanelFilter.Controls.Add(this.MaskedTextBoxTime, 4, 0);
			this.TableLayoutPanelFilter.Controls.Add(this.LabelFilter, 0, 0);
			this.TableLayoutPanelFilter.Controls.Add(this.TextBoxFilter, 1, 0);
			this.TableLayoutPanelFilter.Controls.Add(this.LabelDate, 2, 0);
			this.TableLayoutPanelFilter.Controls.Add(this.LabelLimit, 5, 0);
			this.TableLayoutPanelFilter.Controls.Add(this.ButtonSearch, 7, 0);
			this.TableLayoutPanelFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TableLayoutPanelFilter.Location = new System.Drawing.Point(0, 0);
			this.TableLayoutPanelFilter.Margin = new System.Windows.Forms.Padding(0);
			this.TableLayoutPanelFilter.Name = "TableLayoutPanelFilter";
			this.TableLayoutPanelFilter.RowCount = 1;
			this.TableLayoutPanelFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanelFilter.Size = new System.Drawing.Size(934, 29);
			this.TableLayoutPanelFilter.TabIndex = 0;
			// 
			// ComboBoxLimit
			// 
			this.ComboBoxLimit.FormattingEnabled = true;
			this.ComboBoxLimit.Location = new System.Drawing.Point(785, 3);
			this.ComboBoxLimit.Name = "ComboBoxLimit";
			this.ComboBoxLimit.Size = new System.Drawing.Size(75, 21);
			this.ComboBoxLimit.TabIndex = 6;
			this.ComboBoxLimit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBoxLimit_KeyDown);
			this.ComboBoxLimit.Leave += new System.EventHandler(this.ComboBoxLimit_Leave);
			// 
			// DateTimePickerDate
			// 
			this.DateTimePickerDate.Location = new System.Drawing.Point(494, 3);
			this.DateTimePickerDate.Name = "DateTimePickerDate";
			this.DateTimePickerDate.Size = new System.Drawing.Size(171, 20);
			this.DateTimePickerDate.TabIndex = 3;
			this.DateTimePickerDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DateTimePickerDate_KeyDown);
			// 
			// MaskedTextBoxTime
			// 
			this.MaskedTextBoxTime.Location = new System.Drawing.Point(671, 3);
			this.MaskedTextBoxTime.Mask = "00:00";
			this.MaskedTextBoxTime.Name = "MaskedTextBoxTime";
			this.MaskedTextBoxTime.Size = new System.Drawing.Size(41, 20);
			this.MaskedTextBoxTime.TabIndex = 4;
			this.MaskedTextBoxTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MaskedTextBoxTime_KeyDown);
			this.MaskedTextBoxTime.Leave += new System.EventHandler(this.MaskedTextBoxTime_Leave);
			// 
			// LabelFilter
			// 
			this.LabelFilter.AutoSize = true;
			this.LabelFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelFilter.Location = new System.Drawing.Point(3, 5);
			this.LabelFilter.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
			this.LabelFilter.Name = "LabelFilter";
			this.LabelFilter.Size = new System.Drawing.Size(58, 13);
			this.LabelFilter.TabIndex = 0;
			this.LabelFilter.Text = "Sökfilter:";
			// 
			// TextBoxFilter
			// 
			this.TextBoxFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TextBoxFilter.Location = new System.Drawing.Point(67, 3);
			this.TextBoxFilter.Name = "TextBoxFilter";
			this.TextBoxFilter.Size = new System.Drawing.Size(368, 20);
			this.TextBoxFilter.TabIndex = 1;
			this.TextBoxFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxFilter_KeyDown);
			// 
			// LabelDate
			// 
			this.LabelDate.AutoSize = true;
			this.LabelDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelDate.Location = new System.Drawing.Point(441, 5);
			this.LabelDate.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
			this.LabelDate.Name = "LabelDate";
			this.LabelDate.Size = new System.Drawing.Size(47, 13);
			this.LabelDate.TabIndex = 2;
			this.LabelDate.Text = "Datum:";
			// 
			// LabelLimit
			// 
			this.LabelLimit.AutoSize = true;
			this.LabelLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelLimit.Location = new System.Drawing.Point(718, 5);
			this.LabelLimit.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
			this.LabelLimit.Name = "LabelLimit";
			this.LabelLimit.Size = new System.Drawing.Size(61, 13);
			this.LabelLimit.TabIndex = 5;
			this.LabelLimit.Text = "Visa max:";
			// 
			// ButtonSearch
			// 
			this.ButtonSearch.Location = new System.Drawing.Point(866, 3);
			this.ButtonSearch.Name = "ButtonSearch";
			this.ButtonSearch.Size = new System.Drawing.Size(65, 23);
			this.ButtonSearch.TabIndex = 7;
			this.ButtonSearch.Text = "Sök";
			this.ButtonSearch.UseVisualStyleBackColor = true;
			this.ButtonSearch.Click += new System.EventHandler(this.ButtonSearch_Click);
			// 
			// DataGridViewArticles
			// 
			this.DataGridViewArticles.AllowUserToAddRows = false;
			this.DataGridViewArticles.AllowUserToDeleteRows = false;
			this.DataGridViewArticles.AllowUserToResizeRows = false;
			this.DataGridViewArticles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DataGridViewArticles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColumnArticleNr,
			this.ColumnArticleName,
			this.ColumnAmount,
			this.ColumnNewAmount,
			this.ColumnUnit,
			this.ColumnPrice,
			this.ColumnNewPrice,
			this.ColumnCurrency,
			this.ColumnNote});
			this.DataGridViewArticles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DataGridViewArticles.Location = new System.Drawing.Point(0, 29);
			this.DataGridViewArticles.Margin = new System.Windows.Forms.Padding(0);
			this.DataGridViewArticles.Name = "DataGridViewArticles";
			this.DataGridViewArticles.Size = new System.Drawing.Size(934, 504);
			this.DataGridViewArticles.TabIndex = 1;
			// 
			// ColumnArticleNr
			// 
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.ColumnArticleNr.DefaultCellStyle = dataGridViewCellStyle1;
			this.ColumnArticleNr.HeaderText = "Art.nr";
			this.ColumnArticleNr.Name = "ColumnArticleNr";
			this.ColumnArticleNr.ReadOnly = true;
			this.ColumnArticleNr.Width = 80;
			// 
			// ColumnArticleName
			// 
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.ColumnArticleName.DefaultCellStyle = dataGridViewCellStyle2;
			this.ColumnArticleName.HeaderText = "Art.benämning";
			this.ColumnArticleName.Name = "ColumnArticleName";
			this.ColumnArticleName.ReadOnly = true;
			this.ColumnArticleName.Width = 140;
			// 
			// ColumnAmount
			// 
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.ColumnAmount.DefaultCellStyle = dataGridViewCellStyle3;
			this.ColumnAmount.HeaderText = "Lagersaldo";
			this.ColumnAmount.Name = "ColumnAmount";
			this.ColumnAmount.ReadOnly = true;
			this.ColumnAmount.Width = 80;
			// 
			// ColumnNewAmount
			// 
			this.ColumnNewAmount.HeaderText = "Nytt lagersaldo";
			this.ColumnNewAmount.Name = "ColumnNewAmount";
			// 
			// ColumnUnit
			// 
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.ColumnUnit.DefaultCellStyle = dataGridViewCellStyle4;
			this.ColumnUnit.HeaderText = "Enhet";
			this.ColumnUnit.Name = "ColumnUnit";
			this.ColumnUnit.ReadOnly = true;
			this.ColumnUnit.Width = 50;
			// 
			// ColumnPrice
			// 
			dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.ColumnPrice.DefaultCellStyle = dataGridViewCellStyle5;
			this.ColumnPrice.HeaderText = "Medelpris";
			this.ColumnPrice.Name = "ColumnPrice";
			this.ColumnPrice.ReadOnly = true;
			this.ColumnPrice.Width = 80;
			// 
			// ColumnNewPrice
			// 
			this.ColumnNewPrice.HeaderText = "Nytt medelpris";
			this.ColumnNewPrice.Name = "ColumnNewPrice";
			// 
			// ColumnCurrency
			// 
			dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.ColumnCurrency.DefaultCellStyle = dataGridViewCellStyle6;
			this.ColumnCurrency.HeaderText = "Enhet";
			this.ColumnCurrency.Name = "ColumnCurrency";
			this.ColumnCurrency.ReadOnly = true;
			this.ColumnCurrency.Width = 50;
			// 
			// ColumnNote
			// 
			this.ColumnNote.HeaderText = "Notering";
			this.ColumnNote.Name = "ColumnNote";
			this.ColumnNote.Width = 185;
			// 
			// ButtonImport
			// 
			this.ButtonImport.Location = new System.Drawing.Point(3, 3);
			this.ButtonImport.Name = "ButtonImport";
			this.ButtonImport.Size = new System.Drawing.Size(75, 23);
			this.ButtonImport.TabIndex = 0;
			this.ButtonImport.Text = "Importera";
			this.ButtonImport.UseVisualStyleBackColor = true;
			this.ButtonImport.Click += new System.EventHandler(this.ButtonImport_Click);
			// 
			// CInventoryNEW
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(934, 562);
			this.Controls.Add(this.TableLayoutPanel);
			this.DoubleBuffered = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CInventoryNEW";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Inventering";
			this.TableLayoutPanel.ResumeLayout(false);
			this.TableLayoutPanel.PerformLayout();
			this.TableLayoutPanelButtons.ResumeLayout(false);
			this.TableLayoutPanelButtons.PerformLayout();
			this.FlowLayoutPanelButtonsLeft.ResumeLayout(false);
			this.FlowLayoutPanelButtonsLeft.PerformLayout();
			this.FlowLayoutPanelButtonsRight.ResumeLayout(false);
			this.TableLayoutPanelFilter.ResumeLayout(false);
			this.TableLayoutPanelFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DataGridViewArticles)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel TableLayoutPanel;
		private System.Windows.Forms.TableLayoutPanel TableLayoutPanelButtons;
		private System.Windows.Forms.FlowLayoutPanel FlowLayoutPanelButtonsLeft;
		private System.Windows.Forms.FlowLayoutPanel FlowLayoutPanelButtonsRight;
		private System.Windows.Forms.Button ButtonPrint;
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.Button ButtonSave;
		private System.Windows.Forms.Label LabelTooManyArticles;
		private System.Windows.Forms.Button ButtonSaveAndContinue;
		private System.Windows.Forms.TableLayoutPanel TableLayoutPanelFilter;
		private System.Windows.Forms.Label LabelFilter;
		private System.Windows.Forms.TextBox TextBoxFilter;
		private System.Windows.Forms.Label LabelDate;
		private System.Windows.Forms.Label LabelLimit;
		private System.Windows.Forms.Button ButtonSearch;
		private System.Windows.Forms.MaskedTextBox MaskedTextBoxTime;
		private System.Windows.Forms.DateTimePicker DateTimePickerDate;
		private System.Windows.Forms.ComboBox ComboBoxLimit;
		private System.Windows.Forms.DataGridView DataGridViewArticles;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnArticleNr;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnArticleName;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAmount;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNewAmount;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUnit;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrice;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNewPrice;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCurrency;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNote;
		private System.Windows.Forms.Button ButtonImport;
	}
}
