/*
 * Starts the database server as a separate dotnet process before the class's tests run, then waits
 * until its port accepts connections. Dispose kills it and deletes its database file. Because the
 * file name is new for each fixture, the server builds the schema afresh every run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace CuerposAcademicos.Tests
{
	/// <summary>
	/// Starts the SQL Server stand-in from stubs/SqlServer, as built beside the tests, on a free port
	/// with a fresh database made from db/CuerposAcademicos.sql.
	/// </summary>
	public class Servidor : IDisposable
	{
		public string CADENA_CONEXION = "";
		private string BASE = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
		private Process PROCESO;

		public Servidor()
		{
			string salida = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory).TrimEnd(Path.DirectorySeparatorChar);
			string raiz = salida;
			while (!File.Exists(Path.Combine(raiz, "CuerposAcademicos.sln"))) raiz = Path.GetDirectoryName(raiz);
			// The configuration is the parent folder's name: from …/bin/Debug/net10.0 it yields
			// "Debug", which locates the server built beside the tests.
			string configuracion = Path.GetFileName(Path.GetDirectoryName(salida));
			// Port 0 makes the system pick a free port; it is released so the server can bind it.
			TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
			libre.Start();
			int puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
			libre.Stop();
			string servidor = Path.Combine(raiz, "stubs", "SqlServer", "bin", configuracion, "net10.0", "SqlServer.dll");
			string esquema = Path.Combine(raiz, "db", "CuerposAcademicos.sql");
			PROCESO = Process.Start(new ProcessStartInfo("dotnet", "\"" + servidor + "\" " + puerto + " \"" + BASE + "\" \"" + esquema + "\"") { UseShellExecute = false });
			CADENA_CONEXION = "Data Source=localhost," + puerto + ";Initial Catalog=CuerposAcademicos;User ID=pruebas;Password=pruebas";
			// Retries every 200 ms. Once i reaches 100 the filter no longer matches, and the
			// SocketException fails the fixture after roughly 20 seconds.
			for (int i = 0; ; i++)
			{
				try
				{
					new TcpClient("127.0.0.1", puerto).Close();
					break;
				}
				catch (SocketException) when (i < 100)
				{
					Thread.Sleep(200);
				}
			}
		}

		public void Dispose()
		{
			PROCESO.Kill();
			PROCESO.WaitForExit();
			File.Delete(BASE);
		}
	}
}
