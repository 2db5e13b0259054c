// Stand-in for the Kactus application server, which can't be had here: it hosts the contract IKSoPCafeWCF over
// net.tcp with the binding of KactusDiscovery.ServiceWrapper, one instance per session, and answers every call
// from its arguments and the session's state; the MIDAS providers' data packets are held by the host.
// Use: mono KSoPCafeWCF.exe HOST:PORT SERVICE
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

namespace KSoPCafeWCF {

	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
	public class KSoPCafeWCF : KSoPCafeBD.ServiceReference.IKSoPCafeWCF {

		static Dictionary<string, List<byte[]>> proveedores = new Dictionary<string, List<byte[]>>();

		string usuario = "";
		string empresa = "";
		List<string> salidas = new List<string>();

		public static ServiceHost Abrir(string servidor, string servicio) {
			ServiceHost host = new ServiceHost(typeof(KSoPCafeWCF));
			host.AddServiceEndpoint(typeof(KSoPCafeBD.ServiceReference.IKSoPCafeWCF), new NetTcpBinding(SecurityMode.Transport), "net.tcp://" + servidor + "/" + servicio);
			host.Open();
			return host;
		}

		static void Main(string[] args) {
			Abrir(args[0], args[1]);
			Console.WriteLine("KSoPCafeWCF escuchando en net.tcp://" + args[0] + "/" + args[1]);
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
		}

		static List<byte[]> Proveedor(string ProviderName) {
			lock (proveedores) {
				if (!proveedores.ContainsKey(ProviderName)) {
					throw new FaultException("El proveedor " + ProviderName + " no tiene datos");
				}
				return proveedores[ProviderName];
			}
		}

		object[] Sesion(object[] pDataIN) {
			return pDataIN.Concat(new object[] { usuario, empresa, string.Join(",", salidas) }).ToArray();
		}

		public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData) {
			lock (proveedores) {
				if (!proveedores.ContainsKey(ProviderName)) { proveedores[ProviderName] = new List<byte[]>(); }
				proveedores[ProviderName].Add((byte[])Delta);
			}
			ErrorCount = 0;
			return null;
		}

		public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData) {
			List<byte[]> paquetes = Proveedor(ProviderName);
			lock (proveedores) {
				RecsOut = paquetes.Count;
				OwnerData = string.Join(";", Params);
				return paquetes.SelectMany(p => p).ToArray();
			}
		}

		public object AS_DataRequest(string ProviderName, object[] Data) {
			Proveedor(ProviderName);
			return ProviderName + ":" + string.Join(";", Data);
		}

		public object AS_GetProviderNames() {
			lock (proveedores) {
				return string.Join(",", proveedores.Keys.OrderBy(k => k));
			}
		}

		public object AS_GetParams(string ProviderName, ref object OwnerData) {
			OwnerData = ProviderName;
			return Proveedor(ProviderName).Count;
		}

		public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData) {
			Proveedor(ProviderName);
			OwnerData = RequestType;
			return Row;
		}

		public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData) {
			Proveedor(ProviderName);
			OwnerData = ProviderName + ": " + CommandText + " (" + Params + ")";
		}

		public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError) {
			pDataOUT = new object[0];
			pStError = "";
			if (string.IsNullOrEmpty(pDataIN[0] as string) || string.IsNullOrEmpty(pDataIN[1] as string)) {
				pStError = "Usuario o clave vacios";
				return 1;
			}
			usuario = (string)pDataIN[0];
			pDataOUT = new object[] { "Bienvenido " + usuario };
			return 0;
		}

		public int Generic(object[] pDataIN, out object[] pDataOUT) {
			pDataOUT = Sesion(pDataIN);
			return pDataIN.Length;
		}

		public DateTime BuscarFechaServidor() {
			return DateTime.Now;
		}

		public void ActualizarSalidas(string pStCodProg) {
			salidas.Add(pStCodProg);
		}

		public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT) {
			pDataOUT = pArrPrograma.Select(p => (object)(pStTipUsua + "/" + pStCodUsua + "/" + p + ".exe " + pStParams)).ToArray();
		}

		public int GenerarRMT(object[] pDataIN) {
			return pDataIN.Length;
		}

		public void AsignaEmpresa(object[] pDataIN) {
			empresa = (string)pDataIN[0];
		}

		public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError) {
			pDataOUT = Sesion(pDataIN);
			pStError = "";
			if (string.IsNullOrEmpty(pDataIN[0] as string)) {
				pStError = "La sentencia SQL esta vacia";
				return 1;
			}
			return 0;
		}
	}
}
