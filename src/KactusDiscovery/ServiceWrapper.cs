namespace KactusDiscovery {

	/// <summary>
	/// Crea el canal WCF hacia el servicio pStServicio del servidor de aplicaciones pStServidor (host:puerto)
	/// </summary>
	public class ServiceWrapper<T> {

		public T Channel { get; private set; }

		public ServiceWrapper(string pStServidor, string pStServicio) {
			System.ServiceModel.NetTcpBinding binding = new System.ServiceModel.NetTcpBinding(System.ServiceModel.SecurityMode.Transport);
			Channel = new System.ServiceModel.ChannelFactory<T>(binding, new System.ServiceModel.EndpointAddress("net.tcp://" + pStServidor + "/" + pStServicio)).CreateChannel();
		}
	}
}
