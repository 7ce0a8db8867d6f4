/*
 * Holds a server's IP and port as strings; the constructor sets both and they are exposed only
 * through getters.
 */
namespace HJCommon
{
    public class ServerInformation
    {
        private string ip;
        private string port;

        public string Ip
        {
            get { return ip; }
        }
        public string Port
        {
            get { return port; }
        }

        public ServerInformation(string ip,string port)
        {
            this.ip = ip;
            this.port = port;
        }
    }
}
