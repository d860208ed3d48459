/*
 * Shows a message with a system icon and either an Aceptar button or a Sí/No pair, and records
 * which button closed it. Callers run LoadMsg before each ShowDialog. The shared click handler
 * copies the clicked button's DialogResult (OK, Yes or No, as set in InitializeComponent) into
 * RESPUESTA, which the caller reads once the dialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyMessageBox
{
	/// <summary>
	/// Message box in Spanish. One instance serves every message: LoadMsg replaces the message and
	/// the buttons and clears RESPUESTA, so closing the box by its X leaves RESPUESTA at None.
	/// </summary>
	public class FormMessageBox : System.Windows.Forms.Form
	{
		public DialogResult RESPUESTA = DialogResult.None;
		private System.Windows.Forms.PictureBox pictureBoxIcono;
		private System.Windows.Forms.Label labelMensaje;
		private System.Windows.Forms.Button buttonAceptar;
		private System.Windows.Forms.Button buttonSi;
		private System.Windows.Forms.Button buttonNo;

		public FormMessageBox()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows OK as Aceptar and YesNo as Sí and No.
		/// </summary>
		public void LoadMsg(string mensaje, string titulo, MessageBoxButtons botones, MessageBoxIcon icono)
		{
			RESPUESTA = DialogResult.None;
			labelMensaje.Text = mensaje;
			Text = titulo;
			// Any value other than OK and YesNo, such as OKCancel, hides all three buttons, so the
			// box can then only be closed by its X.
			buttonAceptar.Visible = botones == MessageBoxButtons.OK;
			buttonSi.Visible = botones == MessageBoxButtons.YesNo;
			buttonNo.Visible = botones == MessageBoxButtons.YesNo;
			switch (icono)
			{
				case MessageBoxIcon.Error: pictureBoxIcono.Image = SystemIcons.Error.ToBitmap(); break;
				case MessageBoxIcon.Question: pictureBoxIcono.Image = SystemIcons.Question.ToBitmap(); break;
				case MessageBoxIcon.Warning: pictureBoxIcono.Image = SystemIcons.Warning.ToBitmap(); break;
				case MessageBoxIcon.Information: pictureBoxIcono.Image = SystemIcons.Information.ToBitmap(); break;
				// Clearing the image matters on reuse: a box loaded with Error and then with None
				// would otherwise keep the error icon.
				default: pictureBoxIcono.Image = null; break;
			}
		}

		private void button_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult also closes the box.
			RESPUESTA = ((Button)sender).DialogResult;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBoxIcono = new System.Windows.Forms.PictureBox();
			this.labelMensaje = new System.Windows.Forms.Label();
			this.buttonAceptar = new System.Windows.Forms.Button();
			this.buttonSi = new System.Windows.Forms.Button();
			this.buttonNo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pictureBoxIcono
			// 
			this.pictureBoxIcono.Location = new System.Drawing.Point(15, 18);
			this.pictureBoxIcono.Name = "pictureBoxIcono";
			this.pictureBoxIcono.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxIcono.TabIndex = 0;
			this.pictureBoxIcono.TabStop = false;
			// 
			// labelMensaje
			// 
			this.labelMensaje.Location = new System.Drawing.Point(60, 15);
			this.labelMensaje.Name = "labelMensaje";
			this.labelMensaje.Size = new System.Drawing.Size(345, 90);
			this.labelMensaje.TabIndex = 1;
			// 
			// buttonAceptar
			// 
			this.buttonAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonAceptar.Location = new System.Drawing.Point(165, 115);
			this.buttonAceptar.Name = "buttonAceptar";
			this.buttonAceptar.Size = new System.Drawing.Size(90, 28);
			this.buttonAceptar.TabIndex = 2;
			this.buttonAceptar.Text = "Aceptar";
			this.buttonAceptar.UseVisualStyleBackColor = true;
			this.buttonAceptar.Click += new System.EventHandler(this.button_Click);
			// 
			// buttonSi
			// 
			this.buttonSi.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.buttonSi.Location = new System.Drawing.Point(115, 115);
			this.buttonSi.Name = "buttonSi";
			this.buttonSi.Size = new System.Drawing.Size(90, 28);
			this.buttonSi.TabIndex = 3;
			this.buttonSi.Text = "Sí";
			this.buttonSi.UseVisualStyleBackColor = true;
			this.buttonSi.Click += new System.EventHandler(this.button_Click);
			// 
			// buttonNo
			// 
			this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.buttonNo.Location = new System.Drawing.Point(215, 115);
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.Size = new System.Drawing.Size(90, 28);
			this.buttonNo.TabIndex = 4;
			this.buttonNo.Text = "No";
			this.buttonNo.UseVisualStyleBackColor = true;
			this.buttonNo.Click += new System.EventHandler(this.button_Click);
			// 
			// FormMessageBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(224)), ((System.Byte)(235)));
			this.ClientSize = new System.Drawing.Size(420, 155);
			this.Controls.Add(this.pictureBoxIcono);
			this.Controls.Add(this.labelMensaje);
			this.Controls.Add(this.buttonAceptar);
			this.Controls.Add(this.buttonSi);
			this.Controls.Add(this.buttonNo);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormMessageBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
