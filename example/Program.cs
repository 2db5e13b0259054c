// Does the COM client's part (a Delphi MIDAS client loads KSoPCafeBD.KSoPCafe through COM, which can't be had here).
// Use: mono KSoPCafeBD.Example.exe HOST:PORT SERVICE USER PASSWORD COMPANY STATEMENT
using System;

class Program {

	static int Main(string[] args) {
		using (KSoPCafeBD.KSoPCafe cafe = new KSoPCafeBD.KSoPCafe()) {
			object salida;
			string error;
			cafe.Set_Appserver(args[0], args[1]);
			// ProgramLogin returns 1 when the login is refused and puts the reason in error; the
			// program then exits with code 1 and makes no other calls.
			if (cafe.ProgramLogin(new object[] { args[2], args[3] }, out salida, out error) == 1) {
				Console.WriteLine("ProgramLogin rechazado: " + error);
				return 1;
			}
			// On success, salida holds an object array, so the cast lets its items be joined into
			// one line.
			Console.WriteLine("ProgramLogin: " + string.Join(", ", (object[])salida));
			cafe.AsignaEmpresa(new object[] { args[4] });
			Console.WriteLine("BuscarFechaServidor: " + cafe.BuscarFechaServidor());
			int retorno = cafe.EjecutarSQL(new object[] { args[5] }, out salida, out error);
			Console.WriteLine("EjecutarSQL: " + retorno + " [" + string.Join(", ", (object[])salida) + "] " + error);

			// These calls go through the Midas.IAppServer interface, the way a MIDAS client
			// reaches the provider methods of KSoPCafe.
			Midas.IAppServer appServer = cafe;
			int errores, registros;
			object ownerData = "", parametros = DBNull.Value;
			// The UTF-8 bytes of the statement are stored as a delta of provider Consulta. Without
			// this, the AS_GetRecords below would fault for a provider that has no data.
			appServer.AS_ApplyUpdates("Consulta", System.Text.Encoding.UTF8.GetBytes(args[5]), 0, out errores, ref ownerData);
			Console.WriteLine("AS_ApplyUpdates: " + errores + " errores");
			// registros counts the deltas stored for Consulta, and paquete joins their bytes in
			// order, so the statement comes back as text.
			byte[] paquete = (byte[])appServer.AS_GetRecords("Consulta", -1, out registros, 0, "", ref parametros, ref ownerData);
			Console.WriteLine("AS_GetRecords: " + registros + " paquetes: " + System.Text.Encoding.UTF8.GetString(paquete));
		}
		return 0;
	}
}
