/*
 * Dialog that creates, edits or deletes one CuerposAcademicos row in SQL Server, chosen by the
 * mode string the caller passes. Load fills the state combo from dbo.TipoEstado_CuerpoAcademico
 * and then lays out the fields for the mode. Guardar runs validaDatos, which copies the trimmed
 * box values into the private fields and normalizes the date, and then inserts or updates from
 * those fields. Eliminar asks for confirmation, then deletes the dependent rows and finally the
 * main row. Every query goes through consultaDatos, and the outcome for the caller is left in
 * CLAVE_CUERPO_ACADEMICO_ACTUAL before the form closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using MyMessageBox;

namespace CuerposAcademicos
{
	public class FormEditaCuerpoAcademico : System.Windows.Forms.Form
	{
		/// <summary>
		/// Declared by hand against user32's SendMessage so that CambiaAlturaComboBox can send a
		/// raw window message to the combo's native handle.
		/// </summary>
		[ DllImport( "user32.dll", EntryPoint = "SendMessage", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
		public static extern int EnviarMensaje(IntPtr hwnd, uint Msg, int wParam, int lParam);

		System.Windows.Forms.Timer timerIniciaCursor;
		System.Windows.Forms.Label label1;
		/// <summary>
		/// Connection string for every SqlDataAdapter this form creates.
		/// </summary>
		private string CADENA_CONEXION = "";
		/// <summary>
		/// Compared only with "nuevo" and "editar". Any other value keeps the designer layout with
		/// Eliminar disabled, and saving then only validates, records the key and closes.
		/// </summary>
		private string MODALIDAD = "";
		/// <summary>
		/// Only tested for emptiness: in editar mode a non-empty value hides Eliminar.
		/// </summary>
		private string RPE_PROFESOR = "";
		private string CLAVE_CUERPO_ACADEMICO = "";
		private string DESCRIPCION_CUERPO_ACADEMICO = "";
		/// <summary>
		/// Holds the caller's text until validaDatos replaces it with the trimmed box text. If that
		/// text parses, it is replaced again with a yyyy-MM-dd string that the save reads back.
		/// </summary>
		private string FECHA_REGISTRO_PROMEP = "";
		/// <summary>
		/// Starts as the caller's state key and is used to preselect the combo. Every later combo
		/// selection overwrites it, so the save stores the key of the state shown.
		/// </summary>
		private string CLAVE_ESTADO_CA = "";
		/// <summary>
		/// Result for the caller: the saved key after Guardar, "[E]" after a delete, and still
		/// empty if the dialog closes any other way.
		/// </summary>
		public string CLAVE_CUERPO_ACADEMICO_ACTUAL = "";
		private System.Windows.Forms.Button buttonGuardar;
		private System.Windows.Forms.Button buttonEliminar;
		private System.Windows.Forms.TextBox textBoxEncabezado;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxEstado;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxFecha;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxDescripcion;
		private System.Windows.Forms.Label labelClave;
		private System.Windows.Forms.TextBox textBoxClave;
		private System.Windows.Forms.DateTimePicker dateTimePickerFecha;
		private System.Windows.Forms.ComboBox comboBoxEstado;
		/// <summary>
		/// Row i of this table is item i of comboBoxEstado. comboBoxEstado_SelectedIndexChanged
		/// looks up the key through that shared index.
		/// </summary>
		DataTable ESTADOS = new DataTable();
		/// <summary>
		/// One dialog instance is reused for every message: LoadMsg fills it, ShowDialog blocks,
		/// and RESPUESTA holds the button pressed.
		/// </summary>
		FormMessageBox MESSAGEBOX = new FormMessageBox();
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only stores the values; nothing is queried or shown until Load fires, and cargaDatos
		/// then reads these fields.
		/// </summary>
		public FormEditaCuerpoAcademico(string cadena_conexion, string modalidad, string rpe_profesor,
										string clave_cuerpo_academico, string descripcion_cuerpo_academico,
										string fecha_registro_promep, string clave_estado_ca)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			MODALIDAD = modalidad;
			RPE_PROFESOR = rpe_profesor;
			CADENA_CONEXION = cadena_conexion;
			CLAVE_CUERPO_ACADEMICO = clave_cuerpo_academico;
			DESCRIPCION_CUERPO_ACADEMICO = descripcion_cuerpo_academico;
			FECHA_REGISTRO_PROMEP = fecha_registro_promep;
			CLAVE_ESTADO_CA = clave_estado_ca;
		}
		
		/// <summary>
		/// Reading cmb.Handle creates the native window if needed, so the message reaches the real
		/// control. Refresh repaints the control so the change shows right away.
		/// </summary>
		public void CambiaAlturaComboBox(ComboBox cmb, int newHeight)
		{
			// int recibe el handle del combo donde se manda el mensaje, ademas
			//de un entero sin signo, un entero y otro entero con los datos a
			//manipular 
			EnviarMensaje(cmb.Handle, 339, -1, newHeight);

			// Se refresca el combobox para observar los cambios
			cmb.Refresh();
		}

		private void FormCuerpoAcademico_Load(object sender, System.EventArgs e)
		{
			CambiaAlturaComboBox(this.comboBoxEstado, 14);

			cargaDatos();
		}


		private void cargaDatos()
		{
			// Loaded first in every mode so the combo and the state text are set before the
			// mode-specific layout.
			cargaEstados();
			if (MODALIDAD == "nuevo")
			{
				buttonEliminar.Visible = false;
				// With Eliminar hidden, Guardar is centered: (564 client width − 95 button width)
				// / 2 = 234.5, placed at 235.
				buttonGuardar.Location = new Point(235, buttonGuardar.Location.Y);
				textBoxEncabezado.Text = "NUEVO CUERPO ACADÉMICO";
				textBoxClave.ReadOnly = false;
				textBoxClave.BackColor = Color.White;
			}
			else if (MODALIDAD == "editar")
			{
				// A non-empty professor key opens the record for editing without the delete
				// option, using the same button layout as nuevo.
				if (RPE_PROFESOR != "")
				{
					buttonEliminar.Visible = false;
					buttonGuardar.Location = new Point(235, buttonGuardar.Location.Y);
				}
				// The key box stays read-only from the designer, so in editar the key cannot
				// change and the UPDATE's WHERE still finds the row.
				textBoxClave.Text = CLAVE_CUERPO_ACADEMICO;
				textBoxDescripcion.Text = DESCRIPCION_CUERPO_ACADEMICO;
				textBoxFecha.Text = FECHA_REGISTRO_PROMEP;
			}
			// Visible reads false during Load, before the form is shown, so the modes that show
			// Eliminar are named instead.
			if (MODALIDAD == "editar" && RPE_PROFESOR == "") buttonEliminar.Enabled = true;
			buttonGuardar.Enabled = true;
			// Focus cannot move during Load, before the form is visible, so the 10 ms timer moves
			// it to the description once the form is up.
			if (MODALIDAD == "editar") timerIniciaCursor.Start();
		}


		private void timerIniciaCursor_Tick(object sender, System.EventArgs e)
		{
			// Stopped first so the focus move happens only once.
			timerIniciaCursor.Stop();
			textBoxDescripcion.Focus();
		}


		private void textBoxEncabezado_Enter(object sender, System.EventArgs e)
		{
			// The header is a borderless TextBox used as a title. Entering it passes focus to
			// labelClave so the caret does not land in the title.
			labelClave.Focus();
		}


		private void cargaEstados()
		{
			string txt_consulta = " SELECT " +
								  "     Clave_estado_CA, Descripcion_Estado_CA " +
								  " FROM " +
								  "     dbo.TipoEstado_CuerpoAcademico";

			// Fill appends to any existing rows, so the table is emptied first to stay in step
			// with the combo items cleared below.
			ESTADOS.Rows.Clear();
			consultaDatos(ref ESTADOS, txt_consulta);
			comboBoxEstado.Items.Clear();
			// Stays 0 when no key matches, so an empty or unknown CLAVE_ESTADO_CA selects the
			// first state. With duplicate keys the last match wins.
			int selectedIndex = 0;
			for (int i = 0; i < ESTADOS.Rows.Count; i++)
			{
				if (ESTADOS.Rows[i]["Clave_estado_CA"].ToString() == CLAVE_ESTADO_CA) selectedIndex = i;
				comboBoxEstado.Items.Add(ESTADOS.Rows[i]["Descripcion_Estado_CA"].ToString());
			}
			// With no rows the combo stays hidden and textBoxEstado stays blank. Setting
			// SelectedIndex from -1 after the clear raises SelectedIndexChanged, which fills
			// textBoxEstado and CLAVE_ESTADO_CA.
			if (comboBoxEstado.Items.Count > 0) 
			{
				comboBoxEstado.SelectedIndex = selectedIndex;
				comboBoxEstado.Visible = true;
			}
		}


		private void consultaDatos(ref DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
		{
			// Fill opens and closes the connection itself. INSERT, UPDATE and DELETE text also
			// runs through SelectCommand here and leaves the table empty. Server errors are not
			// caught and reach the caller.
			SqlDataAdapter sda = new SqlDataAdapter(txt_consulta, CADENA_CONEXION);
			sda.SelectCommand.Parameters.AddRange(parametros);
			sda.Fill(consulta);
		}


		private void comboBoxEstado_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			textBoxEstado.Text = comboBoxEstado.Text;
			// Relies on the index pairing with ESTADOS set up in cargaEstados.
			CLAVE_ESTADO_CA = ESTADOS.Rows[comboBoxEstado.SelectedIndex]["Clave_estado_CA"].ToString();
		}


		private void textBoxEstado_Enter(object sender, System.EventArgs e)
		{
			// Focus sent to the header moves on to labelClave through textBoxEncabezado_Enter, so
			// the read-only state box never keeps focus.
			textBoxEncabezado.Focus();
		}


		private void buttonEliminar_Enter(object sender, System.EventArgs e)
		{
			// Same redirect as textBoxEstado_Enter.
			textBoxEncabezado.Focus();
		}


		private void buttonGuardar_Enter(object sender, System.EventArgs e)
		{
			textBoxEncabezado.Focus();
		}


		/// <summary>
		/// Example: 5 March 2021 becomes "05/03/2021", the form that validaDatos splits on '/'.
		/// </summary>
		private void dateTimePickerFecha_CloseUp(object sender, System.EventArgs e)
		{
			// The picker also sits under the text box with its button showing. Zero padding keeps
			// the text at 10 characters, the box's MaxLength.
			// Mono's DateTimePicker never raises CloseUp, so picking a day reaches here through
			// ValueChanged.
			textBoxFecha.Text = dateTimePickerFecha.Value.Date.Day.ToString().PadLeft(2, '0') + "/" + 
								dateTimePickerFecha.Value.Date.Month.ToString().PadLeft(2, '0') + "/" + 
								dateTimePickerFecha.Value.Date.Year.ToString().PadLeft(4, '0');
		}


		private void textBoxFecha_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Setting Handled to true drops the key.
			e.Handled = teclaNoPermitida(e.KeyChar);
		}


		/// <summary>
		/// Returns true for a key that should be blocked: '7', '/' and Backspace pass, while 'a' or
		/// '-' are dropped. Only typed keys come through here, so validaDatos still checks the full
		/// format.
		/// </summary>
		private bool teclaNoPermitida(char tecla)
		{
			if ((tecla >= '0' && tecla <= '9') || tecla == '/' || tecla == 8) // 8 = Backspace
				return false;
			else
				return true; 
		}


		private string formateaFechaParaBD(DateTime fecha)
		{
			// Values are not padded: 5 March 2021 gives CONVERT(DATETIME, '5/3/2021', 103). SQL
			// Server style 103 reads day/month/year, so the day comes first.
			return "CONVERT(DATETIME, '" + fecha.Day.ToString() + "/" + fecha.Month.ToString() + "/" + fecha.Year.ToString() + "', 103)";
		}
		

		private void buttonGuardar_Click(object sender, System.EventArgs e)
		{
			// validaDatos must run first. It refreshes the private fields from the boxes and turns
			// FECHA_REGISTRO_PROMEP into yyyy-MM-dd, the format the DateTime.Parse calls below
			// expect.
			if (validaDatos())
			{
				if (MODALIDAD == "nuevo") 
				{
					DataTable dt_cuerpo_academico = new DataTable();
					// The date goes into the SQL text through formateaFechaParaBD; the other
					// values are passed as parameters.
					string txt_insert = " INSERT INTO CuerposAcademicos " +
										" (Clave_cuerpo_academico, Descripcion_cuerpo_academico, Fecha_registro_promep, Clave_Estado_CA) " +
										" VALUES(@clave, @descripcion, " + formateaFechaParaBD(DateTime.Parse(FECHA_REGISTRO_PROMEP, CultureInfo.InvariantCulture)) + ", @estado) ";
					consultaDatos(ref dt_cuerpo_academico, txt_insert,
								  new SqlParameter("@clave", CLAVE_CUERPO_ACADEMICO),
								  new SqlParameter("@descripcion", DESCRIPCION_CUERPO_ACADEMICO),
								  new SqlParameter("@estado", CLAVE_ESTADO_CA));
				}
				else if (MODALIDAD == "editar")			
				{
					DataTable dt_cuerpo_academico = new DataTable();
					string txt_update = " UPDATE " +
										"     CuerposAcademicos " +
										" SET " +
										"     Descripcion_cuerpo_academico = @descripcion, " +
										"     Fecha_registro_promep = " + formateaFechaParaBD(DateTime.Parse(FECHA_REGISTRO_PROMEP, CultureInfo.InvariantCulture)) + ", " +
										"     Clave_Estado_CA = @estado " +
										" WHERE " +
										"     (Clave_cuerpo_academico = @clave) ";
					consultaDatos(ref dt_cuerpo_academico, txt_update,
								  new SqlParameter("@descripcion", DESCRIPCION_CUERPO_ACADEMICO),
								  new SqlParameter("@estado", CLAVE_ESTADO_CA),
								  new SqlParameter("@clave", CLAVE_CUERPO_ACADEMICO));
				}
				// Reached only after the write returns. An exception from consultaDatos leaves
				// this unset and the form open.
				CLAVE_CUERPO_ACADEMICO_ACTUAL = CLAVE_CUERPO_ACADEMICO;
				Close();
			}
		}


		private bool validaDatos()
		{
			// Each field is trimmed, written back to its box and copied to its private field
			// before the empty check, so the save uses exactly what the user now sees.
			textBoxClave.Text = textBoxClave.Text.Trim();
			CLAVE_CUERPO_ACADEMICO = textBoxClave.Text;
			if (textBoxClave.Text == "")
			{
				MESSAGEBOX.LoadMsg("Te falta capturar la Clave", "ERROR", 
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
				MESSAGEBOX.ShowDialog();
				textBoxClave.Focus();
				return false;
			}
			else
			{
				// Duplicate keys are checked only when creating, because in editar the key box is
				// read-only.
				if (MODALIDAD == "nuevo") 
				{
					DataTable dt_cuerpo_academico = new DataTable();
					consultaDatos(ref dt_cuerpo_academico, "SELECT Clave_cuerpo_academico, Descripcion_cuerpo_academico, Fecha_registro_promep, Clave_Estado_CA FROM CuerposAcademicos WHERE(Clave_cuerpo_academico = @clave)",
								  new SqlParameter("@clave", CLAVE_CUERPO_ACADEMICO));
					if (dt_cuerpo_academico.Rows.Count > 0)
					{
						MESSAGEBOX.LoadMsg("Esa Clave ya le pertenece a oto Cuerpo Académico", "ERROR", 
											MessageBoxButtons.OK,
											MessageBoxIcon.Error);
						MESSAGEBOX.ShowDialog();
						textBoxClave.Focus();
						return false;
					}
				}
				textBoxDescripcion.Text = textBoxDescripcion.Text.Trim();
				DESCRIPCION_CUERPO_ACADEMICO = textBoxDescripcion.Text;
				if (textBoxDescripcion.Text == "")
				{
					MESSAGEBOX.LoadMsg("Te falta capturar la Descripción", "ERROR", 
										MessageBoxButtons.OK,
										MessageBoxIcon.Error);
					MESSAGEBOX.ShowDialog();
					textBoxDescripcion.Focus();
					return false;
				}
				else
				{
					textBoxFecha.Text = textBoxFecha.Text.Trim();
					FECHA_REGISTRO_PROMEP = textBoxFecha.Text;
					if (textBoxFecha.Text == "")
					{
						MESSAGEBOX.LoadMsg("Te falta capturar la Fecha", "ERROR", 
											MessageBoxButtons.OK,
											MessageBoxIcon.Error);
						MESSAGEBOX.ShowDialog();
						textBoxFecha.Focus();
						return false;
					} 
					else
					{
						// "05/03/2021" splits into day 5, month 3 and year 2021. Fewer than three
						// parts, non-numeric parts or an impossible date such as 31/02/2021 throw
						// and end in the catch.
						string[] fecha = textBoxFecha.Text.Split('/');
						try
						{
							DateTime dt = new DateTime(Convert.ToInt32(fecha[2]), Convert.ToInt32(fecha[1]), Convert.ToInt32(fecha[0]));
							// The save reads this date back, whatever the culture and the parts ignored here.
							FECHA_REGISTRO_PROMEP = dt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
						}
						catch
						{
							MESSAGEBOX.LoadMsg("La Fecha no tiene el formato correcto", "ERROR", 
												MessageBoxButtons.OK,
												MessageBoxIcon.Error);
							MESSAGEBOX.ShowDialog();
							textBoxFecha.Focus();
							return false;
						}
						return true;
					}
				}
			}
		}
		
		
		private void buttonEliminar_Click(object sender, System.EventArgs e)
		{
			MESSAGEBOX.LoadMsg("¿Estas seguro de eliminar éste Cuerpo Académico?\r\nSi lo haces se borrará también automaticamente todo\r\nlo relacionado con él.\r\nProfesores y Lineas de Conocimiento también se borrarían.\r\n¿Deseas continuar?", "ATENCIÓN", 
								MessageBoxButtons.YesNo,
								MessageBoxIcon.Question);
			MESSAGEBOX.ShowDialog();
			// Any answer other than Yes leaves the data and the form as they were.
			if (MESSAGEBOX.RESPUESTA == DialogResult.Yes)
			{
				// Rows tied to the key are removed from ProfesoresxLGAC, LGAC_CuerpoAcademico and
				// ProfesoresxCuerpoAcademico, in that order, before the CuerposAcademicos row.
				// Each of these DELETEs runs only if its SELECT found rows.
				DataTable dt_profesores_lgac = new DataTable();
				consultaDatos(ref dt_profesores_lgac, "SELECT rpe_profesor, Clave_LGAC, Fecha_inicio, Fecha_final, Clave_cuerpo_academico FROM ProfesoresxLGAC WHERE(Clave_cuerpo_academico = @clave)",
							  new SqlParameter("@clave", CLAVE_CUERPO_ACADEMICO));
				if (dt_profesores_lgac.Rows.Count > 0)
				{
					DataTable consulta = new DataTable();
					consultaDatos(ref consulta, "DELETE FROM ProfesoresxLGAC WHERE(Clave_cuerpo_academico = @clave)",
								  new SqlParameter("@clave", CLAVE_CUERPO_ACADEMICO));
				}

				DataTable dt_lineas_cuerpo_academico = new DataTable();
				consultaDatos(ref dt_lineas_cuerpo_academico, "SELECT Clave_LGAC, Descripción_LGAC, Clave_cuerpo_academico, LGAC_Vigente FROM LGAC_CuerpoAcademico WHERE(Clave_cuerpo_academico = @clave)",
							  new SqlParameter("@clave", CLAVE_CUERPO_ACADEMICO));
				if (dt_lineas_cuerpo_academico.Rows.Count > 0)
				{
					DataTable consulta = new DataTable();
					consultaDatos(ref consulta, "DELETE FROM LGAC_CuerpoAcademico WHERE(Clave_cuerpo_academico = @clave)",
								  new SqlParameter("@clave", CLAVE_CUERPO_ACADEMICO));
				}

				DataTable dt_profesores_cuerpo_academico = new DataTable();
				consultaDatos(ref dt_profesores_cuerpo_academico, "SELECT rpe_profesor, Clave_cuerpo_academico, Fecha_inicio, Fecha_termino, Clave_participacion FROM ProfesoresxCuerpoAcademico WHERE(Clave_cuerpo_academico = @clave)",
							  new SqlParameter("@clave", CLAVE_CUERPO_ACADEMICO));
				if (dt_profesores_cuerpo_academico.Rows.Count > 0)
				{
					DataTable consulta = new DataTable();
					consultaDatos(ref consulta, "DELETE FROM ProfesoresxCuerpoAcademico WHERE(Clave_cuerpo_academico = @clave)",
								  new SqlParameter("@clave", CLAVE_CUERPO_ACADEMICO));
				}
				
				DataTable dt_cuerpo_academico = new DataTable();
				consultaDatos(ref dt_cuerpo_academico, "DELETE FROM CuerposAcademicos WHERE(Clave_cuerpo_academico = @clave)",
							  new SqlParameter("@clave", CLAVE_CUERPO_ACADEMICO));
				// Marks the result as a deletion instead of a saved key.
				CLAVE_CUERPO_ACADEMICO_ACTUAL = "[E]";
				Close();
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container owns timerIniciaCursor, so disposing the container here also
			// disposes the timer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerIniciaCursor = new System.Windows.Forms.Timer(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.buttonGuardar = new System.Windows.Forms.Button();
			this.buttonEliminar = new System.Windows.Forms.Button();
			this.textBoxEncabezado = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxEstado = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxFecha = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxDescripcion = new System.Windows.Forms.TextBox();
			this.labelClave = new System.Windows.Forms.Label();
			this.textBoxClave = new System.Windows.Forms.TextBox();
			this.dateTimePickerFecha = new System.Windows.Forms.DateTimePicker();
			this.comboBoxEstado = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// timerIniciaCursor
			// 
			this.timerIniciaCursor.Interval = 10;
			this.timerIniciaCursor.Tick += new System.EventHandler(this.timerIniciaCursor_Tick);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(198, 218);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 14);
			this.label1.TabIndex = 34;
			this.label1.Text = "dd / mm / aaaa";
			// 
			// buttonGuardar
			// 
			this.buttonGuardar.Enabled = false;
			this.buttonGuardar.Location = new System.Drawing.Point(304, 297);
			this.buttonGuardar.Name = "buttonGuardar";
			this.buttonGuardar.Size = new System.Drawing.Size(95, 33);
			this.buttonGuardar.TabIndex = 33;
			this.buttonGuardar.TabStop = false;
			this.buttonGuardar.Text = "Guardar";
			this.buttonGuardar.UseVisualStyleBackColor = true;
			this.buttonGuardar.Click += new System.EventHandler(this.buttonGuardar_Click);
			this.buttonGuardar.Enter += new System.EventHandler(this.buttonGuardar_Enter);
			// 
			// buttonEliminar
			// 
			this.buttonEliminar.Enabled = false;
			this.buttonEliminar.Location = new System.Drawing.Point(168, 297);
			this.buttonEliminar.Name = "buttonEliminar";
			this.buttonEliminar.Size = new System.Drawing.Size(95, 33);
			this.buttonEliminar.TabIndex = 32;
			this.buttonEliminar.TabStop = false;
			this.buttonEliminar.Text = "Eliminar";
			this.buttonEliminar.UseVisualStyleBackColor = true;
			this.buttonEliminar.Click += new System.EventHandler(this.buttonEliminar_Click);
			this.buttonEliminar.Enter += new System.EventHandler(this.buttonEliminar_Enter);
			// 
			// textBoxEncabezado
			// 
			this.textBoxEncabezado.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(224)), ((System.Byte)(235)));
			this.textBoxEncabezado.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxEncabezado.Cursor = System.Windows.Forms.Cursors.Default;
			this.textBoxEncabezado.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxEncabezado.ForeColor = System.Drawing.Color.Black;
			this.textBoxEncabezado.Location = new System.Drawing.Point(13, 12);
			this.textBoxEncabezado.Name = "textBoxEncabezado";
			this.textBoxEncabezado.Size = new System.Drawing.Size(540, 34);
			this.textBoxEncabezado.TabIndex = 31;
			this.textBoxEncabezado.TabStop = false;
			this.textBoxEncabezado.Text = "EDITA CUERPO ACADÉMICO";
			this.textBoxEncabezado.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxEncabezado.Enter += new System.EventHandler(this.textBoxEncabezado_Enter);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(107, 250);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 14);
			this.label4.TabIndex = 30;
			this.label4.Text = "Estado";
			// 
			// textBoxEstado
			// 
			this.textBoxEstado.BackColor = System.Drawing.Color.White;
			this.textBoxEstado.Cursor = System.Windows.Forms.Cursors.Default;
			this.textBoxEstado.ForeColor = System.Drawing.Color.Black;
			this.textBoxEstado.Location = new System.Drawing.Point(149, 247);
			this.textBoxEstado.Name = "textBoxEstado";
			this.textBoxEstado.ReadOnly = true;
			this.textBoxEstado.Size = new System.Drawing.Size(183, 20);
			this.textBoxEstado.TabIndex = 27;
			this.textBoxEstado.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxEstado.Enter += new System.EventHandler(this.textBoxEstado_Enter);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(11, 198);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(136, 14);
			this.label3.TabIndex = 28;
			this.label3.Text = "Fecha de registro PROMEP";
			// 
			// textBoxFecha
			// 
			this.textBoxFecha.BackColor = System.Drawing.Color.White;
			this.textBoxFecha.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.textBoxFecha.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxFecha.ForeColor = System.Drawing.Color.Black;
			this.textBoxFecha.Location = new System.Drawing.Point(149, 195);
			this.textBoxFecha.MaxLength = 10;
			this.textBoxFecha.Name = "textBoxFecha";
			this.textBoxFecha.Size = new System.Drawing.Size(183, 20);
			this.textBoxFecha.TabIndex = 24;
			this.textBoxFecha.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxFecha.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFecha_KeyPress);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(11, 106);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 14);
			this.label2.TabIndex = 26;
			this.label2.Text = "Descripción";
			// 
			// textBoxDescripcion
			// 
			this.textBoxDescripcion.BackColor = System.Drawing.Color.White;
			this.textBoxDescripcion.ForeColor = System.Drawing.Color.Black;
			this.textBoxDescripcion.Location = new System.Drawing.Point(77, 103);
			this.textBoxDescripcion.MaxLength = 300;
			this.textBoxDescripcion.Multiline = true;
			this.textBoxDescripcion.Name = "textBoxDescripcion";
			this.textBoxDescripcion.Size = new System.Drawing.Size(473, 70);
			this.textBoxDescripcion.TabIndex = 23;
			// 
			// labelClave
			// 
			this.labelClave.AutoSize = true;
			this.labelClave.Location = new System.Drawing.Point(42, 64);
			this.labelClave.Name = "labelClave";
			this.labelClave.Size = new System.Drawing.Size(34, 14);
			this.labelClave.TabIndex = 22;
			this.labelClave.Text = "Clave";
			// 
			// textBoxClave
			// 
			this.textBoxClave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(231)), ((System.Byte)(233)), ((System.Byte)(240)));
			this.textBoxClave.ForeColor = System.Drawing.Color.Black;
			this.textBoxClave.Location = new System.Drawing.Point(78, 61);
			this.textBoxClave.MaxLength = 20;
			this.textBoxClave.Name = "textBoxClave";
			this.textBoxClave.ReadOnly = true;
			this.textBoxClave.Size = new System.Drawing.Size(140, 20);
			this.textBoxClave.TabIndex = 21;
			// 
			// dateTimePickerFecha
			// 
			this.dateTimePickerFecha.Location = new System.Drawing.Point(149, 195);
			this.dateTimePickerFecha.Name = "dateTimePickerFecha";
			this.dateTimePickerFecha.Size = new System.Drawing.Size(200, 20);
			this.dateTimePickerFecha.TabIndex = 25;
			this.dateTimePickerFecha.CloseUp += new System.EventHandler(this.dateTimePickerFecha_CloseUp);
			this.dateTimePickerFecha.ValueChanged += new System.EventHandler(this.dateTimePickerFecha_CloseUp);
			// 
			// comboBoxEstado
			// 
			this.comboBoxEstado.BackColor = System.Drawing.Color.White;
			this.comboBoxEstado.ForeColor = System.Drawing.Color.Black;
			this.comboBoxEstado.FormattingEnabled = true;
			this.comboBoxEstado.Location = new System.Drawing.Point(149, 247);
			this.comboBoxEstado.Name = "comboBoxEstado";
			this.comboBoxEstado.Size = new System.Drawing.Size(200, 22);
			this.comboBoxEstado.TabIndex = 29;
			this.comboBoxEstado.Visible = false;
			this.comboBoxEstado.SelectedIndexChanged += new System.EventHandler(this.comboBoxEstado_SelectedIndexChanged);
			// 
			// FormEditaCuerpoAcademico
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(224)), ((System.Byte)(235)));
			this.ClientSize = new System.Drawing.Size(564, 342);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonGuardar);
			this.Controls.Add(this.buttonEliminar);
			this.Controls.Add(this.textBoxEncabezado);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBoxEstado);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxFecha);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxDescripcion);
			this.Controls.Add(this.labelClave);
			this.Controls.Add(this.textBoxClave);
			this.Controls.Add(this.dateTimePickerFecha);
			this.Controls.Add(this.comboBoxEstado);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormEditaCuerpoAcademico";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.FormCuerpoAcademico_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
