// Stand-in for Microsoft SQL Server, which can't be had here: it speaks as much of TDS 7.4 as
// System.Data.SqlClient needs and hands every statement on to SQLite (Microsoft.Data.Sqlite).
// Start: dotnet run --project stubs/SqlServer -- PORT DATABASE_FILE SCHEMA_SCRIPT
// Any login is accepted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
	class Program
	{
		static string ARCHIVO = "";
		// SQL collation sent at login: without it SqlClient fails on commands with parameters.
		static readonly byte[] COLACION = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

		static void Main(string[] args)
		{
			ARCHIVO = Path.GetFullPath(args[1]);
			if (!File.Exists(ARCHIVO))
				using (SqliteConnection conexion = abreBase())
					new SqliteCommand(File.ReadAllText(args[2]), conexion).ExecuteNonQuery();
			TcpListener escucha = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
			escucha.Start();
			Console.WriteLine("Stand-in for SQL Server on 127.0.0.1," + args[0] + ", database " + ARCHIVO);
			while (true)
			{
				TcpClient cliente = escucha.AcceptTcpClient();
				new Thread(() => atiende(cliente)) { IsBackground = true }.Start();
			}
		}

		/// <summary>
		/// The file is attached as dbo, so both dbo.Tabla and Tabla resolve.
		/// </summary>
		static SqliteConnection abreBase()
		{
			SqliteConnection conexion = new SqliteConnection("Data Source=:memory:");
			conexion.Open();
			SqliteCommand comando = new SqliteCommand("ATTACH DATABASE @archivo AS dbo; PRAGMA foreign_keys = ON;", conexion);
			comando.Parameters.AddWithValue("@archivo", ARCHIVO);
			comando.ExecuteNonQuery();
			return conexion;
		}

		static void atiende(TcpClient cliente)
		{
			try
			{
				using (cliente)
				using (SqliteConnection conexion = abreBase())
				{
					NetworkStream red = cliente.GetStream();
					while (true)
					{
						byte tipo;
						byte[] mensaje = leeMensaje(red, out tipo);
						MemoryStream respuesta = new MemoryStream();
						BinaryWriter r = new BinaryWriter(respuesta);
						if (tipo == 0x12) // PRELOGIN: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS
							r.Write(new byte[] { 0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF,
												 16, 0, 0, 0, 0, 0, 2, 0, 0 });
						else if (tipo == 0x10) // LOGIN7
						{
							escribeToken(r, 0xE3, t => { t.Write((byte)7); t.Write((byte)5); t.Write(COLACION); t.Write((byte)0); });
							escribeToken(r, 0xAD, t => { t.Write((byte)1); t.Write(new byte[] { 0x74, 0, 0, 4 }); escribeTexto(t, "SqlServer"); t.Write(new byte[] { 16, 0, 0, 0 }); });
							escribeDone(r, 0xFD, 0, 0);
						}
						else if (tipo == 0x01) // SQL batch
						{
							int inicio = BitConverter.ToInt32(mensaje, 0);
							ejecuta(r, conexion, Encoding.Unicode.GetString(mensaje, inicio, mensaje.Length - inicio), new List<SqliteParameter>(), false);
						}
						else if (tipo == 0x03) // RPC
							ejecutaRpc(r, conexion, mensaje);
						enviaPaquetes(red, respuesta.ToArray());
					}
				}
			}
			catch (IOException) { } // the client closed the connection
		}

		/// <summary>
		/// Joins the packets of one message; the header's length is big-endian.
		/// </summary>
		static byte[] leeMensaje(Stream red, out byte tipo)
		{
			MemoryStream mensaje = new MemoryStream();
			byte[] cabecera = new byte[8];
			do
			{
				red.ReadExactly(cabecera);
				byte[] datos = new byte[(cabecera[2] << 8 | cabecera[3]) - 8];
				red.ReadExactly(datos);
				mensaje.Write(datos);
			} while ((cabecera[1] & 1) == 0);
			tipo = cabecera[0];
			return mensaje.ToArray();
		}

		static void enviaPaquetes(Stream red, byte[] datos)
		{
			int posicion = 0;
			byte numero = 1;
			do
			{
				int longitud = Math.Min(4088, datos.Length - posicion);
				bool ultimo = posicion + longitud == datos.Length;
				red.Write(new byte[] { 4, (byte)(ultimo ? 1 : 0), (byte)((longitud + 8) >> 8), (byte)(longitud + 8), 0, 0, numero++, 0 });
				red.Write(datos, posicion, longitud);
				posicion += longitud;
			} while (posicion < datos.Length);
		}

		/// <summary>
		/// sp_executesql: the statement, its declarations, then one NVARCHAR value per named parameter.
		/// </summary>
		static void ejecutaRpc(BinaryWriter r, SqliteConnection conexion, byte[] m)
		{
			int p = BitConverter.ToInt32(m, 0);
			p += BitConverter.ToUInt16(m, p) == 0xFFFF ? 4 : 2 + 2 * BitConverter.ToUInt16(m, p);
			p += 2;
			string sql = null;
			List<SqliteParameter> parametros = new List<SqliteParameter>();
			for (int n = 0; p < m.Length; n++)
			{
				string nombre = Encoding.Unicode.GetString(m, p + 1, 2 * m[p]);
				p += 1 + 2 * m[p] + 1;
				if (m[p] != 0xE7) throw new IOException("Only NVARCHAR parameters are handled, not type 0x" + m[p].ToString("X2"));
				p += 1 + 2 + 5;
				int longitud = BitConverter.ToUInt16(m, p);
				string valor = longitud == 0xFFFF ? null : Encoding.Unicode.GetString(m, p + 2, longitud);
				p += 2 + (longitud == 0xFFFF ? 0 : longitud);
				if (n == 0) sql = valor;
				else if (n > 1) parametros.Add(new SqliteParameter(nombre, (object)valor ?? DBNull.Value));
			}
			ejecuta(r, conexion, sql, parametros, true);
		}

		/// <summary>
		/// Every column goes as NVARCHAR; each result, and the count of rows touched when there is
		/// none, ends with DONE (DONEINPROC in an RPC). SQLite's errors go back as SQL Server errors.
		/// </summary>
		static void ejecuta(BinaryWriter r, SqliteConnection conexion, string sql, List<SqliteParameter> parametros, bool rpc)
		{
			byte fin = (byte)(rpc ? 0xFF : 0xFD);
			ushort estado = 0;
			try
			{
				SqliteCommand comando = new SqliteCommand(convierteFechas(sql), conexion);
				comando.Parameters.AddRange(parametros);
				using (SqliteDataReader lector = comando.ExecuteReader())
				{
					bool resultados = false;
					do
					{
						if (lector.FieldCount == 0) continue;
						resultados = true;
						r.Write((byte)0x81);
						r.Write((ushort)lector.FieldCount);
						for (int i = 0; i < lector.FieldCount; i++)
						{
							r.Write(0u);
							r.Write((ushort)1); // nullable
							r.Write((byte)0xE7);
							r.Write((ushort)8000);
							r.Write(COLACION);
							escribeTexto(r, lector.GetName(i));
						}
						long filas = 0;
						for (; lector.Read(); filas++)
						{
							r.Write((byte)0xD1);
							for (int i = 0; i < lector.FieldCount; i++)
							{
								byte[] valor = lector.IsDBNull(i) ? null : Encoding.Unicode.GetBytes(lector.GetString(i));
								r.Write((ushort)(valor == null ? 0xFFFF : valor.Length));
								if (valor != null) r.Write(valor);
							}
						}
						escribeDone(r, fin, 0x11, filas);
					} while (lector.NextResult());
					if (!resultados) escribeDone(r, fin, 0x11, lector.RecordsAffected);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				escribeToken(r, 0xAA, t =>
				{
					t.Write(50000);
					t.Write((byte)1);
					t.Write((byte)16);
					t.Write((ushort)e.Message.Length);
					t.Write(Encoding.Unicode.GetBytes(e.Message));
					escribeTexto(t, "SqlServer");
					escribeTexto(t, "");
					t.Write(1);
				});
				estado = 2;
			}
			if (rpc)
			{
				r.Write((byte)0x79);
				r.Write(0);
			}
			escribeDone(r, (byte)(rpc ? 0xFE : 0xFD), estado, 0);
		}

		/// <summary>
		/// CONVERT(DATETIME, 'd/m/yyyy', 103) becomes the date that it names.
		/// </summary>
		static string convierteFechas(string sql)
		{
			return Regex.Replace(sql, @"CONVERT\s*\(\s*DATETIME\s*,\s*'(\d+)/(\d+)/(\d+)'\s*,\s*103\s*\)",
								 f => new DateTime(int.Parse(f.Groups[3].Value), int.Parse(f.Groups[2].Value), int.Parse(f.Groups[1].Value)).ToString("\\'yyyy-MM-dd HH:mm:ss\\'"),
								 RegexOptions.IgnoreCase);
		}

		static void escribeDone(BinaryWriter r, byte token, ushort estado, long filas)
		{
			r.Write(token);
			r.Write(estado);
			r.Write((ushort)0);
			r.Write(filas);
		}

		/// <summary>
		/// A token whose USHORT length precedes its data.
		/// </summary>
		static void escribeToken(BinaryWriter r, byte token, Action<BinaryWriter> datos)
		{
			MemoryStream cuerpo = new MemoryStream();
			datos(new BinaryWriter(cuerpo));
			r.Write(token);
			r.Write((ushort)cuerpo.Length);
			r.Write(cuerpo.ToArray());
		}

		/// <summary>
		/// B_VARCHAR: the length in characters, then UTF-16LE.
		/// </summary>
		static void escribeTexto(BinaryWriter r, string texto)
		{
			r.Write((byte)texto.Length);
			r.Write(Encoding.Unicode.GetBytes(texto));
		}
	}
}
