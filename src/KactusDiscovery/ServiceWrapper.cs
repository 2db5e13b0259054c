namespace KactusDiscovery {

	/// <summary>
	/// Crea el canal WCF hacia el servicio valueB del servidor de aplicaciones valueA (host:puerto)
	/// </summary>
	public class ServiceWrapper<T> {

		public T Channel { get; private set; }

		public ServiceWrapper(string valueA, string valueB) {
			System.ServiceModel.NetTcpBinding binding = new System.ServiceModel.NetTcpBinding(System.ServiceModel.SecurityMode.Transport);
			Channel = new System.ServiceModel.ChannelFactory<T>(binding, new System.ServiceModel.EndpointAddress("net.tcp://" + valueA + "/" + valueB)).CreateChannel();
		}
	}
}
