// Stand-in of the back-end server that SegviComProxy calls over WCF: the real one can't be had here.
// It keeps each session's user and company and answers every call from what it received.
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Threading;
using KNmSegviBD.ServiceReference;

namespace BackendServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
    public class BackendService : IBackendService
    {
        private static Dictionary<string, object> packets = new Dictionary<string, object>();
        private string user;
        private string company = "";

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8523;
            ServiceHost host = BackendService.Open(port);
            Console.WriteLine(host.Description.Endpoints[0].Address);
            Thread.Sleep(Timeout.Infinite);
        }

        public static ServiceHost Open(int port)
        {
            ServiceHost host = new ServiceHost(typeof(BackendService));
            host.AddServiceEndpoint(typeof(IBackendService), new NetTcpBinding(SecurityMode.None), "net.tcp://localhost:" + port + "/IBackendService");
            host.Open();
            return host;
        }

        private void CheckSession()
        {
            if (this.user == null)
            {
                throw new FaultException("No hay una sesión iniciada");
            }
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            string user = pDataIN != null && pDataIN.Length > 0 ? pDataIN[0] as string : null;
            if (string.IsNullOrEmpty(user))
            {
                pDataOUT = new object[0];
                pStError = "El usuario no es válido";
                return 1;
            }
            this.user = user;
            pDataOUT = new object[] { user };
            pStError = "";
            return 0;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT)
        {
            this.CheckSession();
            pDataOUT = pDataIN;
            return pDataIN.Length;
        }

        public DateTime BuscarFechaServidor()
        {
            this.CheckSession();
            return DateTime.Now;
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            this.CheckSession();
            Console.WriteLine(this.user + " " + pStCodProg);
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
        {
            this.CheckSession();
            pDataOUT = new object[pArrPrograma.Length];
            for (int i = 0; i < pArrPrograma.Length; i++)
            {
                pDataOUT[i] = Path.Combine(this.company, pArrPrograma[i] + ".exe") + " " + pStParams;
            }
        }

        public int GenerarRMT(object[] pDataIN)
        {
            this.CheckSession();
            return pDataIN.Length;
        }

        public void AsignaEmpresa(object[] pDataIN)
        {
            this.CheckSession();
            this.company = (string)pDataIN[0];
        }

        // Runs no SQL: it answers with the session's company and the statement it received.
        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            this.CheckSession();
            string statement = pDataIN[0] as string;
            if (string.IsNullOrEmpty(statement))
            {
                pDataOUT = new object[0];
                pStError = "La sentencia SQL está vacía";
                return 1;
            }
            pDataOUT = new object[] { this.company, statement };
            pStError = "";
            return 0;
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            this.CheckSession();
            lock (BackendService.packets)
            {
                BackendService.packets[ProviderName] = Delta;
            }
            ErrorCount = 0;
            return null;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
        {
            this.CheckSession();
            object packet;
            lock (BackendService.packets)
            {
                BackendService.packets.TryGetValue(ProviderName, out packet);
            }
            RecsOut = packet != null ? 1 : 0;
            return packet;
        }

        public object AS_GetProviderNames()
        {
            this.CheckSession();
            lock (BackendService.packets)
            {
                return string.Join(",", BackendService.packets.Keys);
            }
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            this.CheckSession();
            return OwnerData;
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            this.CheckSession();
            return Row;
        }

        public object AS_DataRequest(string ProviderName, object[] Data)
        {
            this.CheckSession();
            return Data[0];
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            this.CheckSession();
            Params = CommandText;
        }
    }
}
