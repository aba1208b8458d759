using System.ServiceModel;

namespace KactusDiscovery
{
    public class ServiceWrapper<T>
    {
        private T channel;

        public ServiceWrapper(string host, string port)
        {
            // SecurityMode.None must match the server's NetTcpBinding, or the connection fails.
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
            EndpointAddress address = new EndpointAddress("net.tcp://" + host + ":" + port + "/" + typeof(T).Name);
            ChannelFactory<T> factory = new ChannelFactory<T>(binding, address);
            this.channel = factory.CreateChannel();
        }

        public T Channel
        {
            get
            {
                return this.channel;
            }
        }
    }
}
