using System;

namespace KSoPCafeBD {

	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[System.Runtime.InteropServices.GuidAttribute("894BE4D1-2F4C-436C-A692-6B87AF241B67")]
	[System.Runtime.InteropServices.ProgIdAttribute("KSoPCafeBD.KSoPCafe")]
	public class KSoPCafe : IKSoPCafe, Midas.IAppServer, System.IDisposable {

		private KSoPCafeBD.ServiceReference.IKSoPCafeWCF com;

		private string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";

		private object g_data_in;
		private object g_data_out;
		private string g_Txterror;
		private string g_servidor;
		private string g_servicio;

		#region Metodos Nuevos para el App Server

		public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData) {
			try {
				object objReturn = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
				if (objReturn == null) { return System.DBNull.Value; } else { return objReturn; }
			}
			catch (System.ServiceModel.FaultException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
			catch (System.ServiceModel.CommunicationException) {
				InicializaServer();
				object objReturn = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
				if (objReturn == null) { return System.DBNull.Value; } else { return objReturn; }
			}
			catch (System.TimeoutException) {
				InicializaServer();
				object objReturn = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
				if (objReturn == null) { return System.DBNull.Value; } else { return objReturn; }
			}
			catch (Exception ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
			}
		}

		public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData) {
			if (CommandText == null) { CommandText = ""; }
			if (Params is DBNull) { Params = ""; }
			object[] objParams;
			if (Params is object[]) {
				objParams = (object[])Params;
			}
			else {
				objParams = new object[1];
				objParams[0] = Params;
			}

			try {
				object objReturn = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref objParams, ref OwnerData);
				Params = "";
				return objReturn;
			}
			catch (System.ServiceModel.FaultException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
			catch (System.ServiceModel.CommunicationException) {
				InicializaServer();
				object objReturn = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref objParams, ref OwnerData);
				Params = "";
				return objReturn;
			}
			catch (System.TimeoutException) {
				InicializaServer();
				object objReturn = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref objParams, ref OwnerData);
				Params = "";
				return objReturn;
			}
			catch (Exception ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
			}
		}


		public object AS_DataRequest(string ProviderName, object Data) {
			object[] pData;
			if (!(Data is DBNull)) {
				pData = (object[])Data;
			}
			else {
				pData = new object[1];
				pData[0] = "";
			}

			try {
				return com.AS_DataRequest(ProviderName, pData);
			}
			catch (System.ServiceModel.FaultException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
			catch (System.ServiceModel.CommunicationException) {
				InicializaServer();
				return com.AS_DataRequest(ProviderName, pData);
			}
			catch (System.TimeoutException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
			}
			catch (Exception ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
			}
		}


		public object AS_GetProviderNames() {
			try {
				return com.AS_GetProviderNames();
			}
			catch (System.ServiceModel.FaultException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
			catch (System.ServiceModel.CommunicationException) {
				InicializaServer();
				return com.AS_GetProviderNames();
			}
			catch (System.TimeoutException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
			}
			catch (Exception ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
			}
		}


		public object AS_GetParams(string ProviderName, ref object OwnerData) {
			try {
				return com.AS_GetParams(ProviderName, ref OwnerData);
			}
			catch (System.ServiceModel.FaultException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
			catch (System.ServiceModel.CommunicationException) {
				InicializaServer();
				return com.AS_GetParams(ProviderName, ref OwnerData);
			}
			catch (System.TimeoutException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
			}
			catch (Exception ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
			}
		}


		public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData) {
			try {
				return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
			}
			catch (System.ServiceModel.FaultException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
			catch (System.ServiceModel.CommunicationException) {
				InicializaServer();
				return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
			}
			catch (System.TimeoutException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
			}
			catch (Exception ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
			}
		}


		public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData) {
			try {
				com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
			}
			catch (System.ServiceModel.FaultException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
			catch (System.ServiceModel.CommunicationException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
			catch (System.TimeoutException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
			}
			catch (Exception ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
			}
		}

		#endregion

		private void InicializaServer() {
			Set_Appserver(g_servidor, g_servicio);
			if (ProgramLogin(g_data_in, out g_data_out, out g_Txterror) == 1) {
				throw new System.Runtime.InteropServices.COMException(g_Txterror);
			}
		}

		public KSoPCafe() {
		}

		public int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError) {
			try {
				g_data_in = p_data_in;
				int retorno;
				object[] p_data_outX;

				retorno = com.ProgramLogin((object[])p_data_in, out p_data_outX, out p_txtError);
				p_data_out = p_data_outX;
				return retorno;
			}
			catch (System.ServiceModel.FaultException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
			catch (System.ServiceModel.CommunicationException ex) {
				p_data_out = 0;
				p_txtError = ex.Message;
				return 0;
			}
			catch (System.TimeoutException ex) {
				p_data_out = 0;
				p_txtError = ex.Message;
				return 0;
			}
			catch (Exception ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
		}

		public int Generic(object pDataIN, out object pDataOUT) {
			object[] objPDataIN;
			if (pDataIN is DBNull) {
				objPDataIN = new object[1];
				objPDataIN[0] = "";
			}
			else {
				objPDataIN = ((object[])(pDataIN));
			}

			try {
				int retorno;
				object[] pDataOUT1;

				retorno = com.Generic(objPDataIN, out pDataOUT1);
				pDataOUT = pDataOUT1;
				return retorno;
			}
			catch (System.ServiceModel.FaultException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
			catch (System.ServiceModel.CommunicationException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
			}
			catch (System.TimeoutException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
			}
			catch (System.Exception ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
			}
		}
		public System.DateTime BuscarFechaServidor() {
			try {
				return com.BuscarFechaServidor();
			}
			catch (System.ServiceModel.FaultException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
			catch (System.ServiceModel.CommunicationException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
			}
			catch (System.TimeoutException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
			}
			catch (System.Exception ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
			}
		}


		public void ActualizarSalidas(string pStCodProg) {
			try {
				com.ActualizarSalidas(pStCodProg);
			}
			catch (System.ServiceModel.FaultException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
			catch (System.ServiceModel.CommunicationException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
			}
			catch (System.TimeoutException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
			}
			catch (System.Exception ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
			}
		}


		public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT) {
			try {
				object[] pDataOUT1;

				com.BuscarPathProgramaArreglo((object[])pArrPrograma, pStParams, pStTipUsua, pStCodUsua, out pDataOUT1);
				pDataOUT = pDataOUT1;
			}
			catch (System.ServiceModel.FaultException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
			catch (System.ServiceModel.CommunicationException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
			}
			catch (System.TimeoutException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
			}
			catch (System.Exception ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
			}
		}


		public int GenerarRMT(object pDataIN) {
			try {
				return com.GenerarRMT((object[])pDataIN);
			}
			catch (System.ServiceModel.FaultException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
			catch (System.ServiceModel.CommunicationException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
			}
			catch (System.TimeoutException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
			}
			catch (System.Exception ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
			}
		}


		public void AsignaEmpresa(object pDataIN) {
			try {
				com.AsignaEmpresa((object[])pDataIN);
			}
			catch (System.ServiceModel.FaultException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
			catch (System.ServiceModel.CommunicationException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
			}
			catch (System.TimeoutException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
			}
			catch (System.Exception ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
			}
		}


		public int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError) {
			try {
				int retorno;
				object[] pDataOUT1;

				retorno = com.EjecutarSQL((object[])pDataIN, out pDataOUT1, out pStError);
				pDataOUT = pDataOUT1;
				return retorno;
			}
			catch (System.ServiceModel.FaultException ex) {
				throw new System.Runtime.InteropServices.COMException(ex.Message);
			}
			catch (System.ServiceModel.CommunicationException) {
				InicializaServer();
				{
					int retorno;
					object[] pDataOUT1;

					retorno = com.EjecutarSQL((object[])pDataIN, out pDataOUT1, out pStError);
					pDataOUT = pDataOUT1;
					return retorno;
				}
			}
			catch (System.TimeoutException) {
				InicializaServer();
				{
					int retorno;
					object[] pDataOUT1;

					retorno = com.EjecutarSQL((object[])pDataIN, out pDataOUT1, out pStError);
					pDataOUT = pDataOUT1;
					return retorno;
				}
			}
			catch (System.Exception ex) {
				throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
			}
		}

		/// <summary>
		/// Este metodo cambia el proveedor del servidor de aplicaciones
		/// </summary>
		public void Set_Appserver(string pStServidor, string pStServicio) {
			g_servidor = pStServidor;
			g_servicio = pStServicio;
			com = new KactusDiscovery.ServiceWrapper<KSoPCafeBD.ServiceReference.IKSoPCafeWCF>(pStServidor, pStServicio).Channel;
		}

		void OnChannelFaulted(object sender, EventArgs e) {
		}


		public void Dispose() {
			if ((this.com != null)) {
				if ((((System.ServiceModel.IClientChannel)(this.com)).State == System.ServiceModel.CommunicationState.Faulted)) {
					((System.ServiceModel.IClientChannel)(this.com)).Abort();
				} else {
					((System.ServiceModel.IClientChannel)(this.com)).Close();
				}

			}
		}
	}
}


namespace KSoPCafeBD.ServiceReference {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(Namespace="http://kactus", ConfigurationName="ServiceReference.IKSoPCafeWCF", SessionMode=System.ServiceModel.SessionMode.Required)]
	public interface IKSoPCafeWCF {

		[System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSoPCafeWCF/AS_ApplyUpdates", ReplyAction="http://kactus/IKSoPCafeWCF/AS_ApplyUpdatesResponse")]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
		object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSoPCafeWCF/AS_GetRecords", ReplyAction="http://kactus/IKSoPCafeWCF/AS_GetRecordsResponse")]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
		object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData);
		
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
		[System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSoPCafeWCF/AS_DataRequest", ReplyAction="http://kactus/IKSoPCafeWCF/AS_DataRequestResponse")]
		object AS_DataRequest(string ProviderName, object[] Data);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSoPCafeWCF/AS_GetProviderNames", ReplyAction="http://kactus/IKSoPCafeWCF/AS_GetProviderNamesResponse")]
		object AS_GetProviderNames();
		
		[System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSoPCafeWCF/AS_GetParams", ReplyAction="http://kactus/IKSoPCafeWCF/AS_GetParamsResponse")]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
		object AS_GetParams(string ProviderName, ref object OwnerData);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSoPCafeWCF/AS_RowRequest", ReplyAction="http://kactus/IKSoPCafeWCF/AS_RowRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
		object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData);
		
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
		[System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSoPCafeWCF/AS_Execute", ReplyAction="http://kactus/IKSoPCafeWCF/AS_ExecuteResponse")]
		void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData);
		
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
		[System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSoPCafeWCF/ProgramLogin", ReplyAction="http://kactus/IKSoPCafeWCF/ProgramLoginResponse")]
		int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSoPCafeWCF/Generic", ReplyAction="http://kactus/IKSoPCafeWCF/GenericResponse")]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
		int Generic(object[] pDataIN, out object[] pDataOUT);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSoPCafeWCF/BuscarFechaServidor", ReplyAction="http://kactus/IKSoPCafeWCF/BuscarFechaServidorResponse")]
		System.DateTime BuscarFechaServidor();
		
		[System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSoPCafeWCF/ActualizarSalidas", ReplyAction="http://kactus/IKSoPCafeWCF/ActualizarSalidasResponse")]
		void ActualizarSalidas(string pStCodProg);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSoPCafeWCF/BuscarPathProgramaArreglo", ReplyAction="http://kactus/IKSoPCafeWCF/BuscarPathProgramaArregloResponse")]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
		void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT);
		
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
		[System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSoPCafeWCF/GenerarRMT", ReplyAction="http://kactus/IKSoPCafeWCF/GenerarRMTResponse")]
		int GenerarRMT(object[] pDataIN);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSoPCafeWCF/AsignaEmpresa", ReplyAction="http://kactus/IKSoPCafeWCF/AsignaEmpresaResponse")]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
		void AsignaEmpresa(object[] pDataIN);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSoPCafeWCF/EjecutarSQL", ReplyAction="http://kactus/IKSoPCafeWCF/EjecutarSQLResponse")]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
		int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError);

	}
}
