/*
 * Declares the COM-visible contract for the server calls; untyped object parameters carry arrays
 * that the implementing class casts to object[] before forwarding.
 */
namespace KSoPCafeBD {

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.Runtime.InteropServices.GuidAttribute("1B1B0348-B550-45B6-BE48-E1B0D63DC283")]
	public interface IKSoPCafe
	{
		/// <summary>
		/// Call this first: it opens the channel that every other member uses and keeps both
		/// strings for reconnecting.
		/// </summary>
		void Set_Appserver(string pStServidor, string pStServicio);
		
		/// <summary>
		/// Its input is kept so that a reconnect can replay the login, and a result of 1 then fails
		/// the retried call.
		/// </summary>
		int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError);
		
		int Generic(object pDataIN, out object pDataOUT);
		
		System.DateTime BuscarFechaServidor();
		
		void ActualizarSalidas(string pStCodProg);
		
		void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);
		
		int GenerarRMT(object pDataIN);
		
		void AsignaEmpresa(object pDataIN);
		
		int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);

	}
}
