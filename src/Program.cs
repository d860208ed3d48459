using System;
using System.Configuration;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace CuerposAcademicos
{
	/// <summary>
	/// Does the opener's part: shows the dialog with the values handed in and, once it closes,
	/// prints CLAVE_CUERPO_ACADEMICO_ACTUAL.
	/// Arguments: nuevo | editar CLAVE DESCRIPCION FECHA CLAVE_ESTADO [RPE_PROFESOR]
	/// </summary>
	public class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			// Spanish month and day names in the date picker's calendar.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX");
			string cadena_conexion = ConfigurationManager.ConnectionStrings["CuerposAcademicos"].ConnectionString;
			FormEditaCuerpoAcademico form;
			if (args[0] == "editar")
				form = new FormEditaCuerpoAcademico(cadena_conexion, args[0], args.Length > 5 ? args[5] : "",
													args[1], args[2], args[3], args[4]);
			else
				form = new FormEditaCuerpoAcademico(cadena_conexion, args[0], "", "", "", "", "");
			Application.Run(form);
			Console.WriteLine(form.CLAVE_CUERPO_ACADEMICO_ACTUAL);
		}
	}
}
