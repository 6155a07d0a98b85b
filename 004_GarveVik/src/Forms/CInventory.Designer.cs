namespace GarveVik.Forms
{
	partial class CInventory
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.Windows.Forms.StatusStrip StatusStrip;

		private System.Windows.Forms.TableLayoutPanel TableLayoutPanel;

		private System.Windows.Forms.TableLayoutPanel TableLayoutPanelButtons;

		private System.Windows.Forms.FlowLayoutPanel FlowLayoutPanelButtonsLeft;

		private System.Windows.Forms.Button ButtonPrint;

		private System.Windows.Forms.FlowLayoutPanel FlowLayoutPanelButtonsRight;

		private System.Windows.Forms.Button ButtonCancel;

		private System.Windows.Forms.Button ButtonSave;

		private System.Windows.Forms.SplitContainer SplitContainer;

		private System.Windows.Forms.TableLayoutPanel TableLayoutPanelControlPanel;

		private System.Windows.Forms.TableLayoutPanel TableLayoutPanelFilter;

		private System.Windows.Forms.Button ButtonSearch;

		private System.Windows.Forms.ComboBox ComboBoxLimit;

		private System.Windows.Forms.TextBox TextBoxFilter;

		private System.Windows.Forms.DataGridView DataGridViewInventory;

		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnArticleNr;

		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnArticleName;

		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAmount;

		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLastAmount;

		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrice;

		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLastPrice;

		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnReason;

		private System.Windows.Forms.DataGridViewButtonColumn ColumnRemove;
		private System.Windows.Forms.ListBox ListBoxArticles;

		#region Windows Form Designer generated code
		void InitializeComponent()
		{
			this.StatusStrip = new System.Windows.Forms.StatusStrip();
			this.TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.TableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
			this.FlowLayoutPanelButtonsLeft = new System.Windows.Forms.FlowLayoutPanel();
			this.ButtonPrint = new System.Windows.Forms.Button();
			this.FlowLayoutPanelButtonsRight = new System.Windows.Forms.FlowLayoutPanel();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonSave = new System.Windows.Forms.Button();
			this.SplitContainer = new System.Windows.Forms.SplitContainer();
			this.TableLayoutPanelControlPanel = new System.Windows.Forms.TableLayoutPanel();
			this.TableLayoutPanelFilter = new System.Windows.Forms.TableLayoutPanel();
			this.ButtonSearch = new System.Windows.Forms.Button();
			this.ComboBoxLimit = new System.Windows.Forms.ComboBox();
			this.TextBoxFilter = new System.Windows.Forms.TextBox();
			this.ListBoxArticles = new System.Windows.Forms.ListBox();
			this.DataGridViewInventory = new System.Windows.Forms.DataGridView();
			this.ColumnArticleNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnArticleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnLastAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnLastPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnRemove = new System.Windows.Forms.DataGridViewButtonColumn();
			this.TableLayoutPanel.SuspendLayout();
			this.TableLayoutPanelButtons.SuspendLayout();
			this.FlowLayoutPanelButtonsLeft.SuspendLayout();
			this.FlowLayoutPanelButtonsRight.SuspendLayout();
			this.SplitContainer.Panel1.SuspendLayout();
			this.SplitContainer.Panel2.SuspendLayout();
			this.SplitContainer.SuspendLayout();
			this.TableLayoutPanelControlPanel.SuspendLayout();
			this.TableLayoutPanelFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DataGridViewInventory)).BeginInit();
			this.SuspendLayout();

			this.StatusStrip.Location = new System.Drawing.Point(0, 494);
			this.StatusStrip.Name = "StatusStrip";
			this.StatusStrip.Size = new System.Drawing.Size(942, 22);
			this.StatusStrip.TabIndex = 1;

			this.TableLayoutPanel.ColumnCount = 1;
			this.TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanel.Controls.Add(this.TableLayoutPanelButtons, 0, 1);
			this.TableLayoutPanel.Controls.Add(this.SplitContainer, 0, 0);
			this.TableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.TableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.TableLayoutPanel.Name = "TableLayoutPanel";
			this.TableLayoutPanel.RowCount = 2;
			this.TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel.Size = new System.Drawing.Size(942, 494);
			this.TableLayoutPanel.TabIndex = 0;

			this.TableLayoutPanelButtons.AutoSize = true;
			this.TableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.TableLayoutPanelButtons.ColumnCount = 2;
			this.TableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanelButtons.Controls.Add(this.FlowLayoutPanelButtonsLeft, 0, 0);
			this.TableLayoutPanelButtons.Controls.Add(this.FlowLayoutPanelButtonsRight, 1, 0);
			this.TableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TableLayoutPanelButtons.Location = new System.Drawing.Point(0, 465);
			this.TableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
			this.TableLayoutPanelButtons.Name = "TableLayoutPanelButtons";
			this.TableLayoutPanelButtons.RowCount = 1;
			this.TableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanelButtons.Size = new System.Drawing.Size(942, 29);
			this.TableLayoutPanelButtons.TabIndex = 1;

			this.FlowLayoutPanelButtonsLeft.AutoSize = true;
			this.FlowLayoutPanelButtonsLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.FlowLayoutPanelButtonsLeft.Controls.Add(this.ButtonPrint);
			this.FlowLayoutPanelButtonsLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FlowLayoutPanelButtonsLeft.Location = new System.Drawing.Point(0, 0);
			this.FlowLayoutPanelButtonsLeft.Margin = new System.Windows.Forms.Padding(0);
			this.FlowLayoutPanelButtonsLeft.Name = "FlowLayoutPanelButtonsLeft";
			this.FlowLayoutPanelButtonsLeft.Size = new System.Drawing.Size(81, 29);
			this.FlowLayoutPanelButtonsLeft.TabIndex = 0;
			this.FlowLayoutPanelButtonsLeft.WrapContents = false;

			this.ButtonPrint.Location = new System.Drawing.Point(3, 3);
			this.ButtonPrint.Name = "ButtonPrint";
			this.ButtonPrint.Size = new System.Drawing.Size(75, 23);
			this.ButtonPrint.TabIndex = 0;
			this.ButtonPrint.Text = "Skriv ut";
			this.ButtonPrint.UseVisualStyleBackColor = true;
			this.ButtonPrint.Click += new System.EventHandler(this.ButtonPrint_Click);
			this.FlowLayoutPanelButtonsRight.AutoSize = true;
			this.FlowLayoutPanelButtonsRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.FlowLayoutPanelButtonsRight.Controls.Add(this.ButtonCancel);
			this.FlowLayoutPanelButtonsRight.Controls.Add(this.ButtonSave);
			this.FlowLayoutPanelButtonsRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FlowLayoutPanelButtonsRight.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.FlowLayoutPanelButtonsRight.Location = new System.Drawing.Point(81, 0);
			this.FlowLayoutPanelButtonsRight.Margin = new System.Windows.Forms.Padding(0);
			this.FlowLayoutPanelButtonsRight.Name = "FlowLayoutPanelButtonsRight";
			this.FlowLayoutPanelButtonsRight.Size = new System.Drawing.Size(861, 29);
			this.FlowLayoutPanelButtonsRight.TabIndex = 1;
			this.FlowLayoutPanelButtonsRight.WrapContents = false;

			this.ButtonCancel.Location = new System.Drawing.Point(783, 3);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ButtonCancel.TabIndex = 1;
			this.ButtonCancel.Text = "Avbryt";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			this.ButtonSave.Location = new System.Drawing.Point(702, 3);
			this.ButtonSave.Name = "ButtonSave";
			this.ButtonSave.Size = new System.Drawing.Size(75, 23);
			this.ButtonSave.TabIndex = 0;
			this.ButtonSave.Text = "Spara";
			this.ButtonSave.UseVisualStyleBackColor = true;
			this.ButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
			this.SplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.SplitContainer.Location = new System.Drawing.Point(0, 0);
			this.SplitContainer.Margin = new System.Windows.Forms.Padding(0);
			this.SplitContainer.Name = "SplitContainer";
			this.SplitContainer.Panel1.Controls.Add(this.TableLayoutPanelControlPanel);
			this.SplitContainer.Panel2.Controls.Add(this.DataGridViewInventory);
			this.SplitContainer.Size = new System.Drawing.Size(942, 465);
			this.SplitContainer.SplitterDistance = 180;
			this.SplitContainer.TabIndex = 0;

			this.TableLayoutPanelControlPanel.ColumnCount = 1;
			this.TableLayoutPanelControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanelControlPanel.Controls.Add(this.TableLayoutPanelFilter, 0, 0);
			this.TableLayoutPanelControlPanel.Controls.Add(this.ListBoxArticles, 0, 1);
			this.TableLayoutPanelControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TableLayoutPanelControlPanel.Location = new System.Drawing.Point(0, 0);
			this.TableLayoutPanelControlPanel.Margin = new System.Windows.Forms.Padding(0);
			this.TableLayoutPanelControlPanel.Name = "TableLayoutPanelControlPanel";
			this.TableLayoutPanelControlPanel.RowCount = 2;
			this.TableLayoutPanelControlPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanelControlPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanelControlPanel.Size = new System.Drawing.Size(180, 465);
			this.TableLayoutPanelControlPanel.TabIndex = 0;

			this.TableLayoutPanelFilter.AutoSize = true;
			this.TableLayoutPanelFilter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.TableLayoutPanelFilter.ColumnCount = 3;
			this.TableLayoutPanelFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanelFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanelFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanelFilter.Controls.Add(this.ButtonSearch, 2, 0);
			this.TableLayoutPanelFilter.Controls.Add(this.ComboBoxLimit, 1, 0);
			this.TableLayoutPanelFilter.Controls.Add(this.TextBoxFilter, 0, 0);
			this.TableLayoutPanelFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TableLayoutPanelFilter.Location = new System.Drawing.Point(0, 0);
			this.TableLayoutPanelFilter.Margin = new System.Windows.Forms.Padding(0);
			this.TableLayoutPanelFilter.Name = "TableLayoutPanelFilter";
			this.TableLayoutPanelFilter.RowCount = 1;
			this.TableLayoutPanelFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLayoutPanelFilter.Size = new System.Drawing.Size(180, 29);
			this.TableLayoutPanelFilter.TabIndex = 0;

			this.ButtonSearch.Image = GarveVik.Properties.Resources.Search;
			this.ButtonSearch.Location = new System.Drawing.Point(151, 3);
			this.ButtonSearch.Name = "ButtonSearch";
			this.ButtonSearch.Size = new System.Drawing.Size(26, 23);
			this.ButtonSearch.TabIndex = 2;
			this.ButtonSearch.UseVisualStyleBackColor = true;
			this.ButtonSearch.Click += new System.EventHandler(this.ButtonSearch_Click);
			this.ComboBoxLimit.FormattingEnabled = true;
			this.ComboBoxLimit.Location = new System.Drawing.Point(79, 3);
			this.ComboBoxLimit.Name = "ComboBoxLimit";
			this.ComboBoxLimit.Size = new System.Drawing.Size(66, 21);
			this.ComboBoxLimit.TabIndex = 1;
			this.TextBoxFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TextBoxFilter.Location = new System.Drawing.Point(3, 3);
			this.TextBoxFilter.Name = "TextBoxFilter";
			this.TextBoxFilter.Size = new System.Drawing.Size(70, 20);
			this.TextBoxFilter.TabIndex = 0;
			this.TextBoxFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxFilter_KeyDown);
			this.ListBoxArticles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListBoxArticles.FormattingEnabled = true;
			this.ListBoxArticles.IntegralHeight = false;
			this.ListBoxArticles.Location = new System.Drawing.Point(0, 29);
			this.ListBoxArticles.Margin = new System.Windows.Forms.Padding(0);
			this.ListBoxArticles.Name = "ListBoxArticles";
			this.ListBoxArticles.ScrollAlwaysVisible = true;
			this.ListBoxArticles.Size = new System.Drawing.Size(180, 436);
			this.ListBoxArticles.TabIndex = 1;
			this.ListBoxArticles.DoubleClick += new System.EventHandler(this.ListBoxArticles_DoubleClick);
			this.ListBoxArticles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListBoxArticles_KeyDown);

			this.DataGridViewInventory.AllowUserToAddRows = false;
			this.DataGridViewInventory.AllowUserToDeleteRows = false;
			this.DataGridViewInventory.AllowUserToResizeRows = false;
			this.DataGridViewInventory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DataGridViewInventory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
			{
				this.ColumnArticleNr,
				this.ColumnArticleName,
				this.ColumnAmount,
				this.ColumnLastAmount,
				this.ColumnPrice,
				this.ColumnLastPrice,
				this.ColumnReason,
				this.ColumnRemove
			});
			this.DataGridViewInventory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DataGridViewInventory.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.DataGridViewInventory.Location = new System.Drawing.Point(0, 0);
			this.DataGridViewInventory.Margin = new System.Windows.Forms.Padding(0);
			this.DataGridViewInventory.Name = "DataGridViewInventory";
			this.DataGridViewInventory.Size = new System.Drawing.Size(758, 465);
			this.DataGridViewInventory.TabIndex = 0;

			this.ColumnArticleNr.HeaderText = "Nr";
			this.ColumnArticleNr.Name = "ColumnArticleNr";
			this.ColumnArticleNr.ReadOnly = true;
			this.ColumnArticleNr.Width = 75;
			this.ColumnArticleName.HeaderText = "Artikel";
			this.ColumnArticleName.Name = "ColumnArticleName";
			this.ColumnArticleName.ReadOnly = true;
			this.ColumnArticleName.Width = 125;
			this.ColumnAmount.HeaderText = "Mängd";
			this.ColumnAmount.Name = "ColumnAmount";
			this.ColumnAmount.Width = 65;
			this.ColumnLastAmount.HeaderText = "Tidigare";
			this.ColumnLastAmount.Name = "ColumnLastAmount";
			this.ColumnLastAmount.ReadOnly = true;
			this.ColumnLastAmount.Width = 65;
			this.ColumnPrice.HeaderText = "Pris";
			this.ColumnPrice.Name = "ColumnPrice";
			this.ColumnPrice.Width = 65;
			this.ColumnLastPrice.HeaderText = "Tidigare";
			this.ColumnLastPrice.Name = "ColumnLastPrice";
			this.ColumnLastPrice.ReadOnly = true;
			this.ColumnLastPrice.Width = 65;
			this.ColumnReason.HeaderText = "Notering";
			this.ColumnReason.Name = "ColumnReason";
			this.ColumnReason.Width = 175;
			this.ColumnRemove.HeaderText = "";
			this.ColumnRemove.Name = "ColumnRemove";
			this.ColumnRemove.Width = 40;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

			this.ClientSize = new System.Drawing.Size(942, 516);
			this.Controls.Add(this.TableLayoutPanel);
			this.Controls.Add(this.StatusStrip);
			this.DoubleBuffered = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CInventory";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Inventering";
			this.TableLayoutPanel.ResumeLayout(false);
			this.TableLayoutPanel.PerformLayout();
			this.TableLayoutPanelButtons.ResumeLayout(false);
			this.TableLayoutPanelButtons.PerformLayout();
			this.FlowLayoutPanelButtonsLeft.ResumeLayout(false);
			this.FlowLayoutPanelButtonsRight.ResumeLayout(false);
			this.SplitContainer.Panel1.ResumeLayout(false);
			this.SplitContainer.Panel2.ResumeLayout(false);
			this.SplitContainer.ResumeLayout(false);
			this.TableLayoutPanelControlPanel.ResumeLayout(false);
			this.TableLayoutPanelControlPanel.PerformLayout();
			this.TableLayoutPanelFilter.ResumeLayout(false);
			this.TableLayoutPanelFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DataGridViewInventory)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
