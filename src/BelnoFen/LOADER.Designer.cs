namespace BelnoFen
{
	partial class LOADER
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
			this.labelStep = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.buttonDONE = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelStep
			// 
			this.labelStep.AutoSize = true;
			this.labelStep.Location = new System.Drawing.Point(12, 15);
			this.labelStep.Name = "labelStep";
			this.labelStep.Size = new System.Drawing.Size(35, 13);
			this.labelStep.TabIndex = 0;
			this.labelStep.Text = "label1";
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(15, 36);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(265, 23);
			this.progressBar.TabIndex = 1;
			// 
			// buttonDONE
			// 
			this.buttonDONE.Enabled = false;
			this.buttonDONE.Location = new System.Drawing.Point(205, 68);
			this.buttonDONE.Name = "buttonDONE";
			this.buttonDONE.Size = new System.Drawing.Size(75, 23);
			this.buttonDONE.TabIndex = 2;
			this.buttonDONE.Text = "Done";
			this.buttonDONE.UseVisualStyleBackColor = true;
			this.buttonDONE.Click += new System.EventHandler(this.buttonDONE_Click);
			// 
			// LOADER
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 103);
			this.Controls.Add(this.buttonDONE);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.labelStep);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LOADER";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "LOADER";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label labelStep;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Button buttonDONE;
	}
}
