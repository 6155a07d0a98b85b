/*
 * Runs a modal webcam dialog: it shows a live camera feed, lets the user freeze a crop of the
 * current frame, and on OK stores that crop as a JPEG through OLE DB. Loading the form starts
 * capture, and each frame event replaces the left picture box's background image. The paint
 * handler outlines in red the region that a capture would keep. Capture crops and scales the frame
 * to ImageWidth by ImageHeight and enables OK. OK inserts the JPEG, reads the new identity into
 * ResultId and can also write the file to disk. Closing stops the camera.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BELRATIA.Common;
using WebCam_Capture;
using GarveVik.Common;
using GarveVik.Properties;

namespace GarveVik.Forms
{
    internal class CWebCam : Form
    {
        private IContainer components = null;
        private PictureBox PictureBoxWebCam;
        private PictureBox PictureBoxImage;
        private Button ButtonCapture;
        private Button ButtonOk;
        private Button ButtonCancel;
        private TableLayoutPanel TableLayoutPanel;
        private TableLayoutPanel TableLayoutPanelButtons;
        private FlowLayoutPanel FlowLayoutPanelButtonsLeft;
        private FlowLayoutPanel FlowLayoutPanelButtonsRight;
        private TableLayoutPanel TableLayoutPanelWebCam;
        /// <summary>
        /// Supplies the fallback connection string and the company id written with each image.
        /// </summary>
        private COperator Operator;
        private int RefreshPeriod;
        private int ImageWidth;
        private int ImageHeight;
        private int ImageQuality;
        /// <summary>
        /// Set by the first capture and never cleared, so CurrentImage then returns the frozen crop
        /// instead of the live frame.
        /// </summary>
        private bool ImageCaptured;
        /// <summary>
        /// Null whenever the camera is not running; SetupWebCam and ShutdownWebCam both test it.
        /// </summary>
        private WebCamCapture WebCam;
        private string ImageSavePath = "";
        private string ConnectionString = "";
        private string QueryString = "";

        private void ButtonCapture_Click(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnButtonCaptureClick();
            }
            catch (Exception E)
            {
                CMessage.Instance.DisplayException(E);
            }
        }

        private void ButtonOk_Click(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnButtonOkClick();
            }
            catch (Exception E)
            {
                CMessage.Instance.DisplayException(E);
            }
        }

        private void ButtonCancel_Click(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnButtonCancelClick();
            }
            catch (Exception E)
            {
                CMessage.Instance.DisplayException(E);
            }
        }

        /// <summary>
        /// Setting the background image invalidates the picture box, so each new frame also
        /// repaints the red capture outline.
        /// </summary>
        private void WebCam_ImageCaptured(object Sender, WebcamEventArgs EventArgument)
        {
            try
            {
                OnWebCamImageCaptured(EventArgument);
            }
            catch (Exception E)
            {
                CMessage.Instance.DisplayException(E);
            }
        }

        private void CWebCam_Load(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnWebCamFormLoad();
            }
            catch (Exception E)
            {
                CMessage.Instance.DisplayException(E);
            }
        }

        private void CWebCam_FormClosing(object Sender, FormClosingEventArgs EventArgument)
        {
            try
            {
                OnWebCamFormClosing(EventArgument);
            }
            catch (Exception E)
            {
                CMessage.Instance.DisplayException(E);
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one swallows errors silently. Before the first frame
        /// arrives the background image is null, so the paint code throws on every repaint until a
        /// frame exists.
        /// </summary>
        private void PictureBoxWebCam_Paint(object Sender, PaintEventArgs EventArgument)
        {
            try
            {
                OnPictureBoxWebCamPaint(EventArgument);
            }
            catch
            {
                // No action
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the live picture box and the captured picture box side by side at 50% width each,
        /// with the button row below. OK starts disabled and only a capture enables it.
        /// </summary>
        private void InitializeComponent()
        {
            PictureBoxWebCam = new PictureBox();
            PictureBoxImage = new PictureBox();
            ButtonCapture = new Button();
            ButtonOk = new Button();
            ButtonCancel = new Button();
            TableLayoutPanel = new TableLayoutPanel();
            TableLayoutPanelButtons = new TableLayoutPanel();
            FlowLayoutPanelButtonsLeft = new FlowLayoutPanel();
            FlowLayoutPanelButtonsRight = new FlowLayoutPanel();
            TableLayoutPanelWebCam = new TableLayoutPanel();
            ((ISupportInitialize)PictureBoxWebCam).BeginInit();
            ((ISupportInitialize)PictureBoxImage).BeginInit();
            TableLayoutPanel.SuspendLayout();
            TableLayoutPanelButtons.SuspendLayout();
            FlowLayoutPanelButtonsLeft.SuspendLayout();
            FlowLayoutPanelButtonsRight.SuspendLayout();
            TableLayoutPanelWebCam.SuspendLayout();
            SuspendLayout();
            // 
            // PictureBoxWebCam
            // 
            PictureBoxWebCam.BackColor = Color.Black;
            PictureBoxWebCam.BackgroundImageLayout = ImageLayout.Zoom;
            PictureBoxWebCam.Dock = DockStyle.Fill;
            PictureBoxWebCam.Location = new Point(20, 20);
            PictureBoxWebCam.Margin = new Padding(20, 20, 10, 20);
            PictureBoxWebCam.Name = "PictureBoxWebCam";
            PictureBoxWebCam.Size = new Size(405, 403);
            PictureBoxWebCam.TabIndex = 0;
            PictureBoxWebCam.TabStop = false;
            PictureBoxWebCam.Paint += new PaintEventHandler(PictureBoxWebCam_Paint);
            // 
            // PictureBoxImage
            // 
            PictureBoxImage.BackColor = Color.Black;
            PictureBoxImage.BackgroundImageLayout = ImageLayout.Zoom;
            PictureBoxImage.Dock = DockStyle.Fill;
            PictureBoxImage.Location = new Point(445, 20);
            PictureBoxImage.Margin = new Padding(10, 20, 20, 20);
            PictureBoxImage.Name = "PictureBoxImage";
            PictureBoxImage.Size = new Size(405, 403);
            PictureBoxImage.TabIndex = 1;
            PictureBoxImage.TabStop = false;
            // 
            // ButtonCapture
            // 
            ButtonCapture.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ButtonCapture.Image = Resources.WebCamCapture;
            ButtonCapture.ImageAlign = ContentAlignment.MiddleLeft;
            ButtonCapture.Location = new Point(20, 0);
            ButtonCapture.Margin = new Padding(20, 0, 0, 20);
            ButtonCapture.Name = "ButtonCapture";
            ButtonCapture.Size = new Size(165, 40);
            ButtonCapture.TabIndex = 0;
            ButtonCapture.Text = "Fånga bild";
            ButtonCapture.TextAlign = ContentAlignment.MiddleRight;
            ButtonCapture.UseVisualStyleBackColor = true;
            ButtonCapture.Click += new EventHandler(ButtonCapture_Click);
            // 
            // ButtonOk
            // 
            ButtonOk.Enabled = false;
            ButtonOk.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ButtonOk.Image = Resources.WebCamOk;
            ButtonOk.ImageAlign = ContentAlignment.MiddleLeft;
            ButtonOk.Location = new Point(0, 0);
            ButtonOk.Margin = new Padding(0, 0, 20, 20);
            ButtonOk.Name = "ButtonOk";
            ButtonOk.Size = new Size(90, 40);
            ButtonOk.TabIndex = 0;
            ButtonOk.Text = "OK";
            ButtonOk.TextAlign = ContentAlignment.MiddleRight;
            ButtonOk.UseVisualStyleBackColor = true;
            ButtonOk.Click += new EventHandler(ButtonOk_Click);
            // 
            // ButtonCancel
            // 
            ButtonCancel.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ButtonCancel.Image = Resources.WebCamCancel;
            ButtonCancel.ImageAlign = ContentAlignment.MiddleLeft;
            ButtonCancel.Location = new Point(110, 0);
            ButtonCancel.Margin = new Padding(0, 0, 20, 20);
            ButtonCancel.Name = "ButtonCancel";
            ButtonCancel.Size = new Size(125, 40);
            ButtonCancel.TabIndex = 1;
            ButtonCancel.Text = "Avbryt";
            ButtonCancel.TextAlign = ContentAlignment.MiddleRight;
            ButtonCancel.UseVisualStyleBackColor = true;
            ButtonCancel.Click += new EventHandler(ButtonCancel_Click);
            // 
            // TableLayoutPanel
            // 
            TableLayoutPanel.ColumnCount = 1;
            TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            TableLayoutPanel.Controls.Add(TableLayoutPanelButtons, 0, 1);
            TableLayoutPanel.Controls.Add(TableLayoutPanelWebCam, 0, 0);
            TableLayoutPanel.Dock = DockStyle.Fill;
            TableLayoutPanel.Location = new Point(0, 0);
            TableLayoutPanel.Margin = new Padding(0);
            TableLayoutPanel.Name = "TableLayoutPanel";
            TableLayoutPanel.RowCount = 2;
            TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            TableLayoutPanel.RowStyles.Add(new RowStyle());
            TableLayoutPanel.Size = new Size(870, 503);
            TableLayoutPanel.TabIndex = 0;
            // 
            // TableLayoutPanelButtons
            // 
            TableLayoutPanelButtons.AutoSize = true;
            TableLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            TableLayoutPanelButtons.ColumnCount = 2;
            TableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            TableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            TableLayoutPanelButtons.Controls.Add(FlowLayoutPanelButtonsLeft, 0, 0);
            TableLayoutPanelButtons.Controls.Add(FlowLayoutPanelButtonsRight, 1, 0);
            TableLayoutPanelButtons.Dock = DockStyle.Fill;
            TableLayoutPanelButtons.Location = new Point(0, 443);
            TableLayoutPanelButtons.Margin = new Padding(0);
            TableLayoutPanelButtons.Name = "TableLayoutPanelButtons";
            TableLayoutPanelButtons.RowCount = 1;
            TableLayoutPanelButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            TableLayoutPanelButtons.Size = new Size(870, 60);
            TableLayoutPanelButtons.TabIndex = 1;
            // 
            // FlowLayoutPanelButtonsLeft
            // 
            FlowLayoutPanelButtonsLeft.AutoSize = true;
            FlowLayoutPanelButtonsLeft.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FlowLayoutPanelButtonsLeft.Controls.Add(ButtonCapture);
            FlowLayoutPanelButtonsLeft.Dock = DockStyle.Fill;
            FlowLayoutPanelButtonsLeft.Location = new Point(0, 0);
            FlowLayoutPanelButtonsLeft.Margin = new Padding(0);
            FlowLayoutPanelButtonsLeft.Name = "FlowLayoutPanelButtonsLeft";
            FlowLayoutPanelButtonsLeft.Size = new Size(615, 60);
            FlowLayoutPanelButtonsLeft.TabIndex = 0;
            FlowLayoutPanelButtonsLeft.WrapContents = false;
            // 
            // FlowLayoutPanelButtonsRight
            // 
            FlowLayoutPanelButtonsRight.AutoSize = true;
            FlowLayoutPanelButtonsRight.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FlowLayoutPanelButtonsRight.Controls.Add(ButtonCancel);
            FlowLayoutPanelButtonsRight.Controls.Add(ButtonOk);
            FlowLayoutPanelButtonsRight.Dock = DockStyle.Fill;
            FlowLayoutPanelButtonsRight.FlowDirection = FlowDirection.RightToLeft;
            FlowLayoutPanelButtonsRight.Location = new Point(615, 0);
            FlowLayoutPanelButtonsRight.Margin = new Padding(0);
            FlowLayoutPanelButtonsRight.Name = "FlowLayoutPanelButtonsRight";
            FlowLayoutPanelButtonsRight.Size = new Size(255, 60);
            FlowLayoutPanelButtonsRight.TabIndex = 1;
            FlowLayoutPanelButtonsRight.WrapContents = false;
            // 
            // TableLayoutPanelWebCam
            // 
            TableLayoutPanelWebCam.ColumnCount = 2;
            TableLayoutPanelWebCam.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            TableLayoutPanelWebCam.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            TableLayoutPanelWebCam.Controls.Add(PictureBoxWebCam, 0, 0);
            TableLayoutPanelWebCam.Controls.Add(PictureBoxImage, 1, 0);
            TableLayoutPanelWebCam.Dock = DockStyle.Fill;
            TableLayoutPanelWebCam.Location = new Point(0, 0);
            TableLayoutPanelWebCam.Margin = new Padding(0);
            TableLayoutPanelWebCam.Name = "TableLayoutPanelWebCam";
            TableLayoutPanelWebCam.RowCount = 1;
            TableLayoutPanelWebCam.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            TableLayoutPanelWebCam.Size = new Size(870, 443);
            TableLayoutPanelWebCam.TabIndex = 0;
            // 
            // CWebCam
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(870, 503);
            Controls.Add(TableLayoutPanel);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CWebCam";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Fånga bild från Webbkamera";
            Load += new EventHandler(CWebCam_Load);
            FormClosing += new FormClosingEventHandler(CWebCam_FormClosing);
            ((ISupportInitialize)PictureBoxWebCam).EndInit();
            ((ISupportInitialize)PictureBoxImage).EndInit();
            TableLayoutPanel.ResumeLayout(false);
            TableLayoutPanel.PerformLayout();
            TableLayoutPanelButtons.ResumeLayout(false);
            TableLayoutPanelButtons.PerformLayout();
            FlowLayoutPanelButtonsLeft.ResumeLayout(false);
            FlowLayoutPanelButtonsRight.ResumeLayout(false);
            TableLayoutPanelWebCam.ResumeLayout(false);
            ResumeLayout(false);

        }

        /// <summary>
        /// ResultId starts at -1 and changes only after a successful save, so a caller that sees -1
        /// knows nothing was stored.
        /// </summary>
        public CWebCam(COperator Operator, int RefreshPeriod, int ImageWidth, int ImageHeight, int ImageQuality, string ImageSavePath, string ConnectionString, string QueryString)
        {
            InitializeComponent();

            this.Operator = Operator;
            this.RefreshPeriod = RefreshPeriod;
            this.ImageWidth = ImageWidth;
            this.ImageHeight = ImageHeight;
            this.ImageQuality = ImageQuality;
            this.ImageSavePath = ImageSavePath;
            this.ConnectionString = ConnectionString;
            this.QueryString = QueryString;
            this.ResultId = -1;
        }

        public int ResultId { get; private set; }

        private void OnButtonCaptureClick()
        {
            // With no frame received yet, FixImage gets a null image and throws. The click wrapper
            // reports the error, and OK stays disabled.
            PictureBoxImage.BackgroundImage = FixImage(PictureBoxWebCam.BackgroundImage, ImageWidth, ImageHeight);

            ButtonOk.Enabled = true;

            ImageCaptured = true;
        }

        private void OnButtonOkClick()
        {
            // Saving comes first. If it throws, DialogResult and Close are skipped, so the dialog
            // stays open with the error shown.
            SaveWebCamImage();

            DialogResult = DialogResult.OK;

            Close();
        }

        private void OnButtonCancelClick()
        {
            Close();
        }

        private void OnWebCamImageCaptured(WebcamEventArgs EventArgument)
        {
            PictureBoxWebCam.BackgroundImage = EventArgument.WebCamImage;
        }

        private void OnWebCamFormLoad()
        {
            SetupWebCam();
        }

        private void OnWebCamFormClosing(FormClosingEventArgs EventArgument)
        {
            // The camera is left running only when Windows itself is shutting down.
            if (EventArgument.CloseReason != CloseReason.WindowsShutDown)
            {
                ShutdownWebCam();
            }
        }

        /// <summary>
        /// Repeats the Zoom layout's letterboxing and maps the crop rectangle from image pixels to
        /// screen pixels. For a 405x403 box and a 640x480 frame with a 300x400 target: display rect
        /// (0,50,405,303), crop (140,0,360,480), outline at (88,50,227,303).
        /// </summary>
        private void OnPictureBoxWebCamPaint(PaintEventArgs EventArgument)
        {
            Image WebCamImage = PictureBoxWebCam.BackgroundImage;

            Rectangle WebCamDisplayPosition = FitRectangle(new Size(PictureBoxWebCam.Width, PictureBoxWebCam.Height), new Size(WebCamImage.Width, WebCamImage.Height));

            Rectangle WebCamCapturePosition = FitRectangle(new Size(WebCamImage.Width, WebCamImage.Height), new Size(ImageWidth, ImageHeight));

            double WidthRatio = WebCamImage.Width != 0 ? (double)WebCamDisplayPosition.Width / WebCamImage.Width : 0.0;

            double HeightRatio = WebCamImage.Height != 0 ? (double)WebCamDisplayPosition.Height / WebCamImage.Height : 0.0;

            int WebCamCapturePositionX = WebCamDisplayPosition.X + (int)(WebCamCapturePosition.X * WidthRatio);

            int WebCamCapturePositionY = WebCamDisplayPosition.Y + (int)(WebCamCapturePosition.Y * HeightRatio);

            int WebCamCapturePositionW = (int)(WebCamCapturePosition.Width * WidthRatio);

            int WebCamCapturePositionH = (int)(WebCamCapturePosition.Height * HeightRatio);

            // A pen rectangle covers width+1 pixels, so subtracting 1 keeps the inner outline
            // inside the crop. The outer one is 2 pixels outside it, which leaves a one-pixel gap.
            EventArgument.Graphics.DrawRectangle(Pens.Red, WebCamCapturePositionX, WebCamCapturePositionY, WebCamCapturePositionW - 1, WebCamCapturePositionH - 1);

            EventArgument.Graphics.DrawRectangle(Pens.Red, WebCamCapturePositionX - 2, WebCamCapturePositionY - 2, WebCamCapturePositionW + 3, WebCamCapturePositionH + 3);
        }

        /// <summary>
        /// Because OK is only enabled after a capture, saving through the OK button always uses the
        /// cropped image.
        /// </summary>
        private Image CurrentImage
        {
            get
            {
                if (!ImageCaptured)
                {
                    return PictureBoxWebCam.BackgroundImage;
                }
                else
                {
                    return PictureBoxImage.BackgroundImage;
                }
            }
        }

        private void SaveWebCamImage()
        {
            DateTime ImageTimestamp = DateTime.Now;

            byte[] ImageData = GetJPEG(CurrentImage, ImageQuality);

            // A non-empty ConnectionString overrides the operator's connection string.
            using (OleDbConnection Connection = new OleDbConnection(CCommon.Instance.BuildDataContextConnectionString(!string.IsNullOrEmpty(ConnectionString) ? ConnectionString : Operator.ConnectionString, true)))
            {
                Connection.Open();

                using (OleDbCommand Command = Connection.CreateCommand())
                {
                    // A custom QueryString receives the company id as {0} and the timestamp as {1}
                    // through string.Format. The default insert instead uses three positional
                    // markers.
                    Command.CommandText = !string.IsNullOrEmpty(QueryString) ? string.Format(QueryString, Operator.CompanyId, ImageTimestamp) : "INSERT INTO Files (tfFtgId, tfDate, tfFileData, tfFileExtension, tfFileName) VALUES (?, ?, ?, '.jpg', NULL)";

                    // OLE DB binds parameters by position, so the markers are filled in this order:
                    // company, date, data.
                    Command.Parameters.Add(new OleDbParameter("@Company", Operator.CompanyId));

                    Command.Parameters.Add(new OleDbParameter("@Date", ImageTimestamp));

                    Command.Parameters.Add(new OleDbParameter("@Data", ImageData));

                    Command.ExecuteNonQuery();
                }

                // @@IDENTITY is scoped to the session, so it must run on the same open connection
                // as the insert.
                using (OleDbCommand Command = Connection.CreateCommand())
                {
                    Command.CommandText = "SELECT @@IDENTITY";

                    ResultId = CConverter.Instance.ObjectToInt(Command.ExecuteScalar(), -1);
                }
            }

            if (!string.IsNullOrEmpty(ImageSavePath))
            {
                // The database id becomes the file name, for example 42.jpg. If the id could not
                // be read, the file name would use -1.
                string FilePath = Path.Combine(ImageSavePath, ResultId + ".jpg");

                File.WriteAllBytes(FilePath, ImageData);
            }
        }

        private void SetupWebCam()
        {
            // The null check keeps a repeated load from creating a second capture object.
            if (WebCam == null)
            {
                WebCam = new WebCamCapture();
                
                WebCam.FrameNumber = 0;

                WebCam.TimeToCapture_milliseconds = RefreshPeriod;

                WebCam.ImageCaptured += new WebCamCapture.WebCamEventHandler(WebCam_ImageCaptured);

                WebCam.Start(0);
            }
        }

        /// <summary>
        /// Clearing the field makes repeated calls harmless and lets SetupWebCam start a fresh
        /// camera.
        /// </summary>
        private void ShutdownWebCam()
        {
            if (WebCam != null)
            {
                WebCam.Stop();

                WebCam.Dispose();

                WebCam = null;
            }
        }

        /// <summary>
        /// Takes the largest centered region of the source that has the target's aspect ratio and
        /// scales it to exactly Width x Height. A 640x480 frame with a 300x400 target uses source
        /// (140,0,360,480).
        /// </summary>
        private Image FixImage(Image Image, int Width, int Height)
        {
            Rectangle ImageRectangle = FitRectangle(new Size(Image.Width, Image.Height), new Size(Width, Height));

            Rectangle TargetRectangle = new Rectangle(0, 0, Width, Height);

            Bitmap Bitmap = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);

            using (Graphics Graphics = Graphics.FromImage(Bitmap))
            {
                Graphics.DrawImage(Image, TargetRectangle, ImageRectangle, GraphicsUnit.Pixel);
            }

            return Bitmap;
        }

        /// <summary>
        /// Scales the inner size by the smaller of the two outer/inner ratios and centers the
        /// result. For outer 640x480 and inner 300x400, the ratios are 2.13 and 1.2, giving
        /// (140,0,360,480). A zero inner dimension gives a ratio of 0 and an empty rectangle at the
        /// center.
        /// </summary>
        private Rectangle FitRectangle(Size OuterRectangle, Size InnerRectangle)
        {
            double WidthRatio = InnerRectangle.Width != 0 ? (double)OuterRectangle.Width / InnerRectangle.Width : 0.0;

            double HeightRatio = InnerRectangle.Height != 0 ? (double)OuterRectangle.Height / InnerRectangle.Height : 0.0;

            double ScaleRatio = Math.Min(WidthRatio, HeightRatio);

            int Width = Math.Min((int)(InnerRectangle.Width * ScaleRatio), OuterRectangle.Width);

            int Height = Math.Min((int)(InnerRectangle.Height * ScaleRatio), OuterRectangle.Height);

            int X = (OuterRectangle.Width - Width) / 2;

            int Y = (OuterRectangle.Height - Height) / 2;

            return new Rectangle(X, Y, Width, Height);
        }

        /// <summary>
        /// Quality is a long because EncoderParameter takes a long for this value. The int
        /// ImageQuality widens to it implicitly.
        /// </summary>
        private byte[] GetJPEG(Image Image, long Quality)
        {
            using (MemoryStream MemoryStream = new MemoryStream())
            {
                EncoderParameters Parameters = new EncoderParameters(1);

                Parameters.Param[0] = new EncoderParameter(Encoder.Quality, Quality);

                Image.Save(MemoryStream, GetEncoder(ImageFormat.Jpeg), Parameters);

                return MemoryStream.ToArray();
            }
        }

        /// <summary>
        /// Matches on the format GUID. If no codec matches, FirstOrDefault returns null.
        /// </summary>
        private ImageCodecInfo GetEncoder(ImageFormat ImageFormat)
        {
            ImageCodecInfo[] ImageDecoders = ImageCodecInfo.GetImageDecoders();

            return ImageDecoders.FirstOrDefault(Codec => Codec.FormatID == ImageFormat.Guid);
        }
    }
}
