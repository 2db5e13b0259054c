using System;
using System.Runtime.InteropServices;
using Xunit;

namespace KSoPCafeBD.Tests {

	// Each test hosts the stand-in application server on its own loopback port and uses KSoPCafe as the COM client does.
	public class KSoPCafeTests : IDisposable {

		/// <summary>
		/// Holds localhost:PORT, which Reiniciar reuses so that the new host listens where the
		/// client already points.
		/// </summary>
		string servidor;
		System.ServiceModel.ServiceHost host;
		KSoPCafe cafe = new KSoPCafe();
		Midas.IAppServer appServer;
		object salida;
		string error;

		public KSoPCafeTests() {
			// Port 0 asks the system for a free loopback port. The listener is stopped before the
			// host opens so that the host can bind that port.
			System.Net.Sockets.TcpListener libre = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			libre.Start();
			servidor = "localhost:" + ((System.Net.IPEndPoint)libre.LocalEndpoint).Port;
			libre.Stop();
			host = KSoPCafeWCF.KSoPCafeWCF.Abrir(servidor, "KSoPCafeWCF");
			cafe.Set_Appserver(servidor, "KSoPCafeWCF");
			appServer = cafe;
		}

		public void Dispose() {
			cafe.Dispose();
			host.Close();
		}

		/// <summary>
		/// The return value is ignored because Reconexion_ConEntradaRechazadaDaElTextoDelServidor
		/// logs in with an empty password on purpose and checks the rejection text later.
		/// </summary>
		void Entrar(string clave) {
			cafe.ProgramLogin(new object[] { "ana", clave }, out salida, out error);
		}

		// Closing the host drops the client's session, as a dropped connection does; Mono's client meets it as a TimeoutException.
		void Reiniciar() {
			host.Close();
			host = KSoPCafeWCF.KSoPCafeWCF.Abrir(servidor, "KSoPCafeWCF");
		}

		[Fact]
		public void ProgramLogin_AceptaYRechaza() {
			Assert.Equal(0, cafe.ProgramLogin(new object[] { "ana", "clave" }, out salida, out error));
			Assert.Equal(new object[] { "Bienvenido ana" }, salida);
			Assert.Equal(1, cafe.ProgramLogin(new object[] { "ana", "" }, out salida, out error));
			Assert.Equal("Usuario o clave vacios", error);
		}

		[Fact]
		public void Generic_LlevaEmpresaYSalidasDeLaSesion() {
			Entrar("clave");
			cafe.AsignaEmpresa(new object[] { "Cafe" });
			cafe.ActualizarSalidas("NOM001");
			// Generic returns the input length, 2, and appends the session's user, company and
			// comma-joined exits to the input.
			Assert.Equal(2, cafe.Generic(new object[] { "a", 7 }, out salida));
			Assert.Equal(new object[] { "a", 7, "ana", "Cafe", "NOM001" }, salida);
			// DBNull.Value reaches the server as a one-element array holding an empty string, so
			// Generic returns 1.
			Assert.Equal(1, cafe.Generic(DBNull.Value, out salida));
			Assert.Equal("", ((object[])salida)[0]);
		}

		[Fact]
		public void BuscarFechaServidor_DaLaFechaDelServidor() {
			Assert.InRange(cafe.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
		}

		[Fact]
		public void BuscarPathProgramaArreglo_UnaRutaPorPrograma() {
			cafe.BuscarPathProgramaArreglo(new object[] { "NOM001", "CON002" }, "-x", "A", "17", out salida);
			Assert.Equal(new object[] { "A/17/NOM001.exe -x", "A/17/CON002.exe -x" }, salida);
		}

		[Fact]
		public void GenerarRMT_CuentaLoEnviado() {
			Assert.Equal(3, cafe.GenerarRMT(new object[] { "x", "y", "z" }));
		}

		[Fact]
		public void EjecutarSQL_EjecutaORechazaLaSentenciaVacia() {
			Entrar("clave");
			Assert.Equal(0, cafe.EjecutarSQL(new object[] { "select 1" }, out salida, out error));
			// This session never called AsignaEmpresa or ActualizarSalidas, so company and exits
			// come back as empty strings.
			Assert.Equal(new object[] { "select 1", "ana", "", "" }, salida);
			Assert.Equal(1, cafe.EjecutarSQL(new object[] { "" }, out salida, out error));
			Assert.Equal("La sentencia SQL esta vacia", error);
		}

		[Fact]
		public void AppServer_LlamadasDelProveedor() {
			int errores, registros;
			object ownerData = null, parametros = new object[] { 1, "b" };
			Assert.Equal(DBNull.Value, appServer.AS_ApplyUpdates("Nomina", new byte[] { 1, 2 }, 0, out errores, ref ownerData));
			appServer.AS_ApplyUpdates("Nomina", new byte[] { 3 }, 0, out errores, ref ownerData);
			// The two deltas are joined in the order applied. registros counts packets (2), not
			// bytes (3), and ownerData becomes the parameters joined with a semicolon.
			Assert.Equal(new byte[] { 1, 2, 3 }, appServer.AS_GetRecords("Nomina", -1, out registros, 0, null, ref parametros, ref ownerData));
			Assert.Equal(2, registros);
			Assert.Equal("1;b", ownerData);
			Assert.Equal("", parametros);
			Assert.Contains("Nomina", ((string)appServer.AS_GetProviderNames()).Split(','));
			// AS_GetParams returns the number of packets stored for Nomina.
			Assert.Equal(2, appServer.AS_GetParams("Nomina", ref ownerData));
			Assert.Equal("Nomina:x;y", appServer.AS_DataRequest("Nomina", new object[] { "x", "y" }));
			Assert.Equal(new byte[] { 9 }, appServer.AS_RowRequest("Nomina", new byte[] { 9 }, 4, ref ownerData));
			Assert.Equal(4, ownerData);
			appServer.AS_Execute("Nomina", "borrar", ref parametros, ref ownerData);
			// The parentheses are empty because AS_GetRecords left parametros as an empty string.
			Assert.Equal("Nomina: borrar ()", ownerData);
		}

		[Fact]
		public void AppServer_EnvuelveDBNullYValoresSueltos() {
			int errores, registros;
			object ownerData = null, parametros = DBNull.Value;
			appServer.AS_ApplyUpdates("Cargos", new byte[] { 1 }, 0, out errores, ref ownerData);
			appServer.AS_GetRecords("Cargos", -1, out registros, 0, null, ref parametros, ref ownerData);
			Assert.Equal("", ownerData);
			parametros = 5;
			// A single value is wrapped as a one-element array, so ownerData becomes 5 as text.
			appServer.AS_GetRecords("Cargos", -1, out registros, 0, null, ref parametros, ref ownerData);
			Assert.Equal("5", ownerData);
			Assert.Equal("", parametros);
			Assert.Equal("Cargos:", appServer.AS_DataRequest("Cargos", DBNull.Value));
		}

		[Fact]
		public void Reconexion_EntraDeNuevoYRepiteLaLlamada() {
			int errores, registros;
			object ownerData = null, parametros = DBNull.Value;
			Entrar("clave");
			appServer.AS_ApplyUpdates("Turnos", new byte[] { 1 }, 0, out errores, ref ownerData);
			Reiniciar();
			Assert.Equal(0, cafe.EjecutarSQL(new object[] { "select 2" }, out salida, out error));
			Assert.Equal("ana", ((object[])salida)[1]);
			Reiniciar();
			Assert.Equal(DBNull.Value, appServer.AS_ApplyUpdates("Turnos", new byte[] { 2 }, 0, out errores, ref ownerData));
			Reiniciar();
			Assert.Equal(new byte[] { 1, 2 }, appServer.AS_GetRecords("Turnos", -1, out registros, 0, "", ref parametros, ref ownerData));
			Reiniciar();
			// Here the dropped session is not recovered. The message is the exception's type name
			// followed, with no space, by a fixed text.
			COMException ex = Assert.Throws<COMException>(() => appServer.AS_GetProviderNames());
			Assert.Equal("System.TimeoutExceptionEl tiempo de inactividad ha sido superado, por favor ingrese nuevamente", ex.Message);
		}

		[Fact]
		public void Reconexion_ConEntradaRechazadaDaElTextoDelServidor() {
			Entrar("");
			Reiniciar();
			// The server's rejection of the repeated login becomes the COMException message.
			COMException ex = Assert.Throws<COMException>(() => cafe.EjecutarSQL(new object[] { "select 1" }, out salida, out error));
			Assert.Equal("Usuario o clave vacios", ex.Message);
		}

		[Fact]
		public void Falla_DelServidorLlegaComoCOMException() {
			object ownerData = null;
			COMException ex = Assert.Throws<COMException>(() => appServer.AS_GetParams("Inexistente", ref ownerData));
			Assert.Equal("El proveedor Inexistente no tiene datos", ex.Message);
		}

		[Fact]
		public void Dispose_CierraElCanalAunqueLaConexionSeHayaCaido() {
			cafe.BuscarFechaServidor();
			Reiniciar();
			Assert.Throws<COMException>(() => cafe.BuscarFechaServidor());
			// Dispose succeeds even though the channel failed. Later calls then throw with the
			// ObjectDisposedException type name at the start of the message.
			cafe.Dispose();
			COMException ex = Assert.Throws<COMException>(() => cafe.BuscarFechaServidor());
			Assert.StartsWith("System.ObjectDisposedException", ex.Message);
		}
	}
}
