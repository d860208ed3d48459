/*
 * Opens the edit dialog without a modal loop and pumps its messages with Application.DoEvents. Any
 * modal FormMessageBox it raises is answered from a WinForms timer whose ticks run inside that
 * box's own modal loop. Results are checked by querying the same server through SqlDataAdapter.
 * One Servidor fixture serves the whole class, so rows persist between tests, and each test uses
 * its own keys (N1, V0, E2, D1...).
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MyMessageBox;
using Xunit;

namespace CuerposAcademicos.Tests
{
	/// <summary>
	/// Shows the real dialog against the stand-in, drives it through its controls and answers its
	/// message box by pressing that box's buttons.
	/// </summary>
	public class FormEditaCuerpoAcademicoTests : IClassFixture<Servidor>
	{
		private string CADENA_CONEXION = "";

		public FormEditaCuerpoAcademicoTests(Servidor servidor)
		{
			CADENA_CONEXION = servidor.CADENA_CONEXION;
		}

		[Fact]
		public void NuevoCargaLosEstadosYMuestraElPrimero()
		{
			Form form = Abre("nuevo", "", "", "");
			Assert.Equal(new[] { "En Formación", "En Consolidación", "Consolidado" }, Control<ComboBox>(form, "comboBoxEstado").Items.Cast<string>());
			Assert.Equal("En Formación", Control<TextBox>(form, "textBoxEstado").Text);
			Assert.Equal("NUEVO CUERPO ACADÉMICO", Control<TextBox>(form, "textBoxEncabezado").Text);
			Assert.False(Control<Button>(form, "buttonEliminar").Visible);
			Assert.Equal(235, Control<Button>(form, "buttonGuardar").Left);
			Assert.False(Control<TextBox>(form, "textBoxClave").ReadOnly);
			form.Close();
		}

		[Fact]
		public void NuevoGuardaElGrupo()
		{
			FormEditaCuerpoAcademico form = Abre("nuevo", "", "", "");
			// The key is typed with surrounding spaces and is expected back as "N1", so saving
			// trims it. The day-first date 05/03/2020 becomes 5 March, and the preselected first
			// state is stored as 1.
			Captura(form, " N1 ", "Grupo nuevo", "05/03/2020");
			Assert.Null(Guarda(form));
			Assert.True(form.IsDisposed);
			Assert.Equal("N1", form.CLAVE_CUERPO_ACADEMICO_ACTUAL);
			Assert.Equal("N1|Grupo nuevo|2020-03-05 00:00:00|1", Fila("N1"));
			// A month-first culture and a part after the year, which the check ignores.
			form = Abre("nuevo", "", "", "");
			// Set after the form is open. The row still reads 5 March, so the date is taken day
			// then month whatever the current culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			Captura(form, "N2", "Grupo nuevo", "5/3/2020/");
			Assert.Null(Guarda(form));
			Assert.Equal("N2|Grupo nuevo|2020-03-05 00:00:00|1", Fila("N2"));
		}

		[Fact]
		public void GuardarRechazaDatosQueFaltanOSonInvalidos()
		{
			CreaGrupo("V0");
			FormEditaCuerpoAcademico form = Abre("nuevo", "", "", "");
			// Each row holds clave, descripción, fecha and the exact error text expected. Cases:
			// empty key, V0's existing key, blank description, empty date, an impossible day
			// (31/02) and a date with only two parts.
			string[,] casos = {
				{ "", "Grupo", "05/03/2020", "Te falta capturar la Clave" },
				{ "V0", "Grupo", "05/03/2020", "Esa Clave ya le pertenece a oto Cuerpo Académico" },
				{ "V1", " ", "05/03/2020", "Te falta capturar la Descripción" },
				{ "V1", "Grupo", "", "Te falta capturar la Fecha" },
				{ "V1", "Grupo", "31/02/2020", "La Fecha no tiene el formato correcto" },
				{ "V1", "Grupo", "12/2020", "La Fecha no tiene el formato correcto" } };
			// The same form is reused: every rejected save must leave it open and write nothing.
			for (int i = 0; i < casos.GetLength(0); i++)
			{
				Captura(form, casos[i, 0], casos[i, 1], casos[i, 2]);
				Assert.Equal("ERROR: " + casos[i, 3], Guarda(form));
				Assert.False(form.IsDisposed);
			}
			Assert.Null(Fila("V1"));
			// CreaGrupo inserts the date as plain text, so this row has no time part, unlike rows
			// saved through the dialog.
			Assert.Equal("V0|Grupo V0|2020-03-05|1", Fila("V0"));
			form.Close();
		}

		[Fact]
		public void EditarMuestraLoRecibidoYPoneElCursorEnDescripcion()
		{
			// E1 is never inserted. Editing only shows the handed-in values: Abre passes "Grupo
			// E1" and 05/03/2020, and state "2" selects the second item.
			Form form = Abre("editar", "E1", "", "2");
			Assert.Equal("E1", Control<TextBox>(form, "textBoxClave").Text);
			Assert.Equal("Grupo E1", Control<TextBox>(form, "textBoxDescripcion").Text);
			Assert.Equal("05/03/2020", Control<TextBox>(form, "textBoxFecha").Text);
			Assert.Equal("En Consolidación", Control<TextBox>(form, "textBoxEstado").Text);
			Assert.True(Control<Button>(form, "buttonEliminar").Visible && Control<Button>(form, "buttonEliminar").Enabled);
			// About 200 ms of pumping lets queued focus messages run before ActiveControl is
			// checked.
			for (int i = 0; i < 20; i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.Same(Control<TextBox>(form, "textBoxDescripcion"), form.ActiveControl);
			form.Close();
		}

		[Fact]
		public void EditarConProfesorOcultaEliminar()
		{
			// A non-empty professor RPE is enough to hide Eliminar.
			Form form = Abre("editar", "E1", "12345", "2");
			Assert.False(Control<Button>(form, "buttonEliminar").Visible);
			form.Close();
		}

		[Fact]
		public void EditarGuardaLosCambios()
		{
			CreaGrupo("E2");
			FormEditaCuerpoAcademico form = Abre("editar", "E2", "", "2");
			Captura(form, "E2", "Grupo cambiado", "25/12/2021");
			Assert.Null(Guarda(form));
			Assert.True(form.IsDisposed);
			Assert.Equal("E2", form.CLAVE_CUERPO_ACADEMICO_ACTUAL);
			Assert.Equal("E2|Grupo cambiado|2021-12-25 00:00:00|2", Fila("E2"));
		}

		[Fact]
		public void ElEstadoElegidoSeMuestraYSeGuarda()
		{
			FormEditaCuerpoAcademico form = Abre("nuevo", "", "", "");
			// Index 2 is expected to be stored as state 3, so the saved state here is the index
			// plus one.
			Control<ComboBox>(form, "comboBoxEstado").SelectedIndex = 2;
			Assert.Equal("Consolidado", Control<TextBox>(form, "textBoxEstado").Text);
			Captura(form, "N3", "Grupo nuevo", "05/03/2020");
			Assert.Null(Guarda(form));
			Assert.Equal("N3|Grupo nuevo|2020-03-05 00:00:00|3", Fila("N3"));
		}

		[Fact]
		public void EliminarPreguntaYBorraSoloLoDelGrupo()
		{
			CreaGrupo("D1");
			CreaGrupo("D2");
			FormEditaCuerpoAcademico form = Abre("editar", "D1", "", "1");
			// Answering No returns the question text and must delete nothing; D1 still has one row
			// in each of the four tables.
			Assert.StartsWith("ATENCIÓN: ¿Estas seguro de eliminar", Responde("buttonNo", Control<Button>(form, "buttonEliminar").PerformClick));
			Assert.False(form.IsDisposed);
			Assert.Equal("4", Cuenta("D1"));
			// Yes deletes all four rows of D1 only, closes the form and leaves "[E]" as the
			// current key; D2 keeps its 4.
			Responde("buttonSi", Control<Button>(form, "buttonEliminar").PerformClick);
			Assert.True(form.IsDisposed);
			Assert.Equal("[E]", form.CLAVE_CUERPO_ACADEMICO_ACTUAL);
			Assert.Equal("0", Cuenta("D1"));
			Assert.Equal("4", Cuenta("D2"));
		}

		[Fact]
		public void ElCalendarioEscribeLaFecha()
		{
			Form form = Abre("nuevo", "", "", "");
			// Setting the picker must write the date into the text box as dd/MM/yyyy, here
			// 04/07/2021.
			Control<DateTimePicker>(form, "dateTimePickerFecha").Value = new DateTime(2021, 7, 4);
			Assert.Equal("04/07/2021", Control<TextBox>(form, "textBoxFecha").Text);
			form.Close();
		}

		[Fact]
		public void LaFechaSoloAceptaDigitosDiagonalYRetroceso()
		{
			Form form = Abre("nuevo", "", "", "");
			foreach (char tecla in "a5/\b")
			{
				KeyPressEventArgs e = new KeyPressEventArgs(tecla);
				// OnKeyPress is protected, so it is called by reflection; it raises KeyPress for
				// the form's handlers. Only 'a' must come back as handled, that is, rejected.
				typeof(TextBox).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Control<TextBox>(form, "textBoxFecha"), new object[] { e });
				Assert.Equal(tecla == 'a', e.Handled);
			}
			form.Close();
		}

		[Fact]
		public void MessageBoxGuardaElBotonPulsadoYLoBorraAlReusarse()
		{
			FormMessageBox caja = new FormMessageBox();
			caja.LoadMsg("¿Seguro?", "ATENCIÓN", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			Assert.Equal("ATENCIÓN: ¿Seguro?", Responde("buttonSi", () => caja.ShowDialog()));
			Assert.Equal(DialogResult.Yes, caja.RESPUESTA);
			caja.LoadMsg("Falta", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
			Responde("buttonAceptar", () => caja.ShowDialog());
			Assert.Equal(DialogResult.OK, caja.RESPUESTA);
			caja.LoadMsg("¿Otra vez?", "ATENCIÓN", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			// No button has that name, so Responde closes the box directly. RESPUESTA stays None
			// because LoadMsg reset it.
			Responde("por la X", () => caja.ShowDialog());
			Assert.Equal(DialogResult.None, caja.RESPUESTA);
		}

		[Fact]
		public void CerrarSinGuardarDejaVaciaLaClaveActual()
		{
			// E4 is never saved, and closing without saving must leave the key empty rather than
			// the one handed in.
			FormEditaCuerpoAcademico form = Abre("editar", "E4", "", "1");
			form.Close();
			Assert.Equal("", form.CLAVE_CUERPO_ACADEMICO_ACTUAL);
		}

		/// <summary>
		/// Shows the dialog as Program does: es-MX culture, the values that the opener hands in.
		/// </summary>
		private FormEditaCuerpoAcademico Abre(string modalidad, string clave, string rpe_profesor, string clave_estado)
		{
			// Reset on every open because a test may leave another culture behind
			// (NuevoGuardaElGrupo sets en-US).
			Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX");
			FormEditaCuerpoAcademico form = new FormEditaCuerpoAcademico(CADENA_CONEXION, modalidad, rpe_profesor, clave, "Grupo " + clave, "05/03/2020", clave_estado);
			// Show is non-modal, so the test keeps control; DoEvents lets the form's load handling
			// run before any assertion.
			form.Show();
			Application.DoEvents();
			return form;
		}

		private static T Control<T>(Form form, string nombre) where T : Control
		{
			// Only direct children of the form are searched; a wrong type makes the cast throw.
			return (T)form.Controls[nombre];
		}

		private static void Captura(Form form, string clave, string descripcion, string fecha)
		{
			Control<TextBox>(form, "textBoxClave").Text = clave;
			Control<TextBox>(form, "textBoxDescripcion").Text = descripcion;
			Control<TextBox>(form, "textBoxFecha").Text = fecha;
		}

		/// <summary>
		/// Presses Guardar, and Aceptar on the message that it shows, if any.
		/// </summary>
		private static string Guarda(Form form)
		{
			// PerformClick runs the save handler synchronously, so any message box it raises is
			// answered by Responde's timer within this call.
			return Responde("buttonAceptar", Control<Button>(form, "buttonGuardar").PerformClick);
		}

		/// <summary>
		/// Runs accion and presses the named button of the message box that it shows (closes the
		/// box by its X when there is no such button); returns "caption: message", or null when
		/// no box showed.
		/// </summary>
		private static string Responde(string boton, Action accion)
		{
			string mensaje = null;
			// A WinForms timer ticks on this thread, which lets it fire inside the modal loop that
			// accion starts. It stops at the first visible box found, so each call answers one
			// box.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += (s, e) =>
			{
				FormMessageBox caja = Application.OpenForms.OfType<FormMessageBox>().FirstOrDefault(f => f.Visible);
				if (caja == null) return;
				timer.Stop();
				mensaje = caja.Text + ": " + caja.Controls["labelMensaje"].Text;
				Button pulsado = caja.Controls[boton] as Button;
				// A hidden button counts as missing, for example Aceptar in a Sí/No box; the box
				// is then closed as by its X.
				if (pulsado != null && pulsado.Visible) pulsado.PerformClick();
				else caja.Close();
			};
			timer.Start();
			accion();
			// Stops the timer when no box showed, so it cannot answer a box raised later in the
			// test.
			timer.Stop();
			return mensaje;
		}

		private DataTable Consulta(string sql, params string[] valores)
		{
			DataTable tabla = new DataTable();
			SqlDataAdapter sda = new SqlDataAdapter(sql, CADENA_CONEXION);
			// Values bind by position as @p0, @p1... Fill opens and closes the connection itself.
			for (int i = 0; i < valores.Length; i++) sda.SelectCommand.Parameters.AddWithValue("@p" + i, valores[i]);
			sda.Fill(tabla);
			return tabla;
		}

		/// <summary>
		/// A group with a line, a professor and the professor in the line.
		/// </summary>
		private void CreaGrupo(string clave)
		{
			// For "D1": group D1 "Grupo D1", line "LD1" under the same description, and professor
			// P1 in both. That makes four rows, which Cuenta reports as "4".
			Consulta("INSERT INTO CuerposAcademicos VALUES (@p0, @p1, '2020-03-05', 1); " +
					 "INSERT INTO LGAC_CuerpoAcademico VALUES (@p2, @p1, @p0, 1); " +
					 "INSERT INTO ProfesoresxCuerpoAcademico VALUES ('P1', @p0, '2020-03-05', NULL, 1); " +
					 "INSERT INTO ProfesoresxLGAC VALUES ('P1', @p2, '2020-03-05', NULL, @p0)",
					 clave, "Grupo " + clave, "L" + clave);
		}

		private string Fila(string clave)
		{
			DataTable tabla = Consulta("SELECT * FROM CuerposAcademicos WHERE Clave_cuerpo_academico = @p0", clave);
			return tabla.Rows.Count == 0 ? null : string.Join("|", tabla.Rows[0].ItemArray);
		}

		/// <summary>
		/// The group's rows in the four tables that Eliminar empties.
		/// </summary>
		private string Cuenta(string clave)
		{
			// Adds the four counts into one cell and returns it as text, "0" when the group is
			// gone.
			return Consulta("SELECT (SELECT COUNT(*) FROM CuerposAcademicos WHERE Clave_cuerpo_academico = @p0) + " +
							"(SELECT COUNT(*) FROM LGAC_CuerpoAcademico WHERE Clave_cuerpo_academico = @p0) + " +
							"(SELECT COUNT(*) FROM ProfesoresxCuerpoAcademico WHERE Clave_cuerpo_academico = @p0) + " +
							"(SELECT COUNT(*) FROM ProfesoresxLGAC WHERE Clave_cuerpo_academico = @p0) AS Filas", clave).Rows[0][0].ToString();
		}
	}
}
