/*
 * Splash form that shows progress text, then starts the main paging form from its first
 * activation. Each status step runs DoEvents so the label repaints before a short pause. Any
 * exception is shown in a message box, and the splash then closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace JupiterSmartSE
{
	public class Splash : System.Windows.Forms.Form
	{	
		/// <summary>
		/// Guards against starting the main form twice when Activated fires again.
		/// </summary>
		private bool appLoaded ;

		public Splash()
		{
			InitializeComponent();
		}

		private void Splash_Load(object sender, System.EventArgs e)
		{
			// Cleared on load so the first activation does the start-up.
			appLoaded = false;
		}

		private void Splash_Activated(object sender, System.EventArgs e)
		{
			if(!appLoaded)
			{
				try
				{
					// DoEvents around each Sleep lets the label repaint while the UI thread is
					// blocked.
					Application.DoEvents();

					statusBar.Text = "初期化開始...";
					Application.DoEvents();
					System.Threading.Thread.Sleep(200);
					Application.DoEvents();

					statusBar.Text = "プレゼン層初期化...";
					Application.DoEvents();
					System.Threading.Thread.Sleep(200);
					Application.DoEvents();

					statusBar.Text = "エンティティー生成...";
					Application.DoEvents();
					System.Threading.Thread.Sleep(200);
					Application.DoEvents();

					statusBar.Text = "ライブラリ確認中...";
					Application.DoEvents();
					System.Threading.Thread.Sleep(200);
					Application.DoEvents();

					statusBar.Text = "ロード開始...";
					Application.DoEvents();
					System.Windows.Forms.Cursor.Current = Cursors.Default;
					Application.DoEvents();

					// Set before Run because Run does not return until the main form closes, and
					// Activated can fire again meanwhile.
					appLoaded = true ;
					// The splash is handed to the main form.
					Application.Run(new PagingForm(this));

				}
				catch (System.Exception exc)
				{
					MessageBox.Show(exc.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
					this.Close();
				}

			}
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region デザイナの操作による記述
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label statusBar;
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Splash));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.statusBar = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(176, 140);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// statusBar
			// 
			this.statusBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.statusBar.Location = new System.Drawing.Point(0, 140);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(176, 22);
			this.statusBar.Text = "statusBar";
			this.statusBar.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Splash
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(176, 180);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.pictureBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "Splash";
			this.Text = "Loading...";
			this.Activated += new System.EventHandler(this.Splash_Activated);
			this.Load += new System.EventHandler(this.Splash_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
