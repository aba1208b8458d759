/*
 * Runs each test against a real BackendService, opened on a free loopback port, and a
 * SegviComProxy pointed at it, so every call crosses WCF. xUnit builds a new instance for each
 * test, so the host and proxy made in the constructor serve a single test, and Dispose ends both.
 * Most tests first log in through Login, because the server refuses calls without a session. The
 * tests check the proxy's return codes and outputs, and check that server faults arrive as
 * COMException.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ServiceModel;
using BackendServer;
using Xunit;

namespace KNmSegviBD.Tests
{
    public class SegviComProxyTests : IDisposable
    {
        /// <summary>
        /// Kept so that a test can reopen the server on the same port after aborting it.
        /// </summary>
        private int port;
        /// <summary>
        /// Tests that restart the server replace this host, and Dispose aborts whichever host is
        /// current.
        /// </summary>
        private ServiceHost host;
        private SegviComProxy proxy = new SegviComProxy();

        public SegviComProxyTests()
        {
            // Binding port 0 lets the system pick a free port, and the listener is stopped at once
            // so that Open can bind that same number.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            this.port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            this.host = BackendService.Open(this.port);
            this.proxy.Set_Appserver("localhost", this.port.ToString());
        }

        public void Dispose()
        {
            this.proxy.Dispose();
            // Abort closes the host at once, without waiting for open sessions to end.
            this.host.Abort();
        }

        /// <summary>
        /// The server keeps only the first item, so the password is not checked; the test fails if
        /// the code is not 0.
        /// </summary>
        private void Login()
        {
            object data;
            string error;
            Assert.Equal(0, this.proxy.ProgramLogin(new object[] { "ana", "secret" }, out data, out error));
        }

        [Fact]
        public void ProgramLoginAcceptsAUserAndRefusesAnEmptyOne()
        {
            object data;
            string error;
            // An empty user gives code 1 and the server's message through the error output, and
            // the same session can still log in afterwards.
            Assert.Equal(1, this.proxy.ProgramLogin(new object[] { "", "secret" }, out data, out error));
            Assert.Equal("El usuario no es válido", error);
            Assert.Equal(0, this.proxy.ProgramLogin(new object[] { "ana", "secret" }, out data, out error));
            Assert.Equal(new object[] { "ana" }, (object[])data);
        }

        [Fact]
        public void CallBeforeLoginThrowsTheServerMessage()
        {
            // BuscarFechaServidor has no return code, so the server's fault text reaches the
            // caller as the COMException message.
            COMException exception = Assert.Throws<COMException>(() => this.proxy.BuscarFechaServidor());
            Assert.Equal("No hay una sesión iniciada", exception.Message);
        }

        [Fact]
        public void GenericSendsItsItemsAndDBNullAsAnEmptyString()
        {
            this.Login();
            object data;
            Assert.Equal(2, this.proxy.Generic(new object[] { "a", 5 }, out data));
            Assert.Equal(new object[] { "a", 5 }, (object[])data);
            // DBNull.Value given in place of an array reaches the server as one empty string, so
            // the count is 1.
            Assert.Equal(1, this.proxy.Generic(DBNull.Value, out data));
            Assert.Equal(new object[] { "" }, (object[])data);
        }

        [Fact]
        public void BuscarFechaServidorGivesTheServerDate()
        {
            this.Login();
            // The date comes from the server clock at call time, so only a two-minute window is
            // checked.
            Assert.InRange(this.proxy.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void EjecutarSQLAnswersForTheCompanyAndRefusesAnEmptyStatement()
        {
            this.Login();
            object data;
            string error;
            // The company is stored in this server session, and EjecutarSQL returns it as the
            // first item.
            this.proxy.AsignaEmpresa(new object[] { "acme" });
            Assert.Equal(0, this.proxy.EjecutarSQL(new object[] { "select 1" }, out data, out error));
            Assert.Equal(new object[] { "acme", "select 1" }, (object[])data);
            Assert.Equal(1, this.proxy.EjecutarSQL(new object[] { "" }, out data, out error));
            Assert.Equal("La sentencia SQL está vacía", error);
        }

        [Fact]
        public void ProgramPathsRmtAndExitsReachTheServer()
        {
            this.Login();
            object data;
            this.proxy.BuscarPathProgramaArreglo(new object[] { "NM01" }, "-x", "A", "ana", out data);
            // No company was set in this session, so Path.Combine("", "NM01.exe") gives NM01.exe,
            // followed by a space and the parameters.
            Assert.Equal(new object[] { "NM01.exe -x" }, (object[])data);
            Assert.Equal(3, this.proxy.GenerarRMT(new object[] { "a", "b", "c" }));
            this.proxy.ActualizarSalidas("NM01");
        }

        [Fact]
        public void MidasCallsGoThroughIAppServer()
        {
            this.Login();
            // The MIDAS calls are made through the IAppServer interface that the proxy implements.
            Midas.IAppServer server = this.proxy;
            byte[] packet = new byte[] { 1, 2, 3 };
            object owner = null;
            object parameters = DBNull.Value;
            int count;
            // The server returns null here, yet the test expects DBNull.Value from the proxy.
            Assert.Equal(DBNull.Value, server.AS_ApplyUpdates("clients", packet, 0, out count, ref owner));
            // The packet stored by the previous call comes back for the same provider, with a
            // count of 1. Params goes in as a DBNull.Value object, while the server takes an
            // object array.
            Assert.Equal(packet, server.AS_GetRecords("clients", -1, out count, 0, null, ref parameters, ref owner));
            Assert.Equal(1, count);
            // Names come back as one comma-separated string. Contains is used because the packet
            // store is static and shared by every session in the process.
            Assert.Contains("clients", (string)server.AS_GetProviderNames());
            owner = "owner";
            Assert.Equal("owner", server.AS_GetParams("clients", ref owner));
            Assert.Equal("row", server.AS_RowRequest("clients", "row", 0, ref owner));
            // DBNull.Value reaches the server as a one-item array holding an empty string, and the
            // server returns that item.
            Assert.Equal("", server.AS_DataRequest("clients", DBNull.Value));
            server.AS_Execute("clients", "update", ref parameters, ref owner);
            // The server writes the command text into Params, and the new value reaches the
            // caller's ref argument.
            Assert.Equal("update", parameters);
        }

        // Under Mono the first call after the server dropped times out: the call is not sent again, but the proxy connects and logs in again.
        [Fact]
        public void TimedOutUpdatesAndSQLAreNotSentAgainButTheProxyConnectsAndLogsInAgain()
        {
            this.Login();
            // Aborting and reopening the host on the same port drops the proxy's session, and the
            // new server has no logged-in user.
            this.host.Abort();
            this.host = BackendService.Open(this.port);
            object data;
            string error;
            Assert.Throws<COMException>(() => this.proxy.EjecutarSQL(new object[] { "select 1" }, out data, out error));
            // This call succeeds without an explicit Login. The first item is empty because a new
            // session's company starts as an empty string.
            Assert.Equal(0, this.proxy.EjecutarSQL(new object[] { "select 1" }, out data, out error));
            Assert.Equal(new object[] { "", "select 1" }, (object[])data);
            this.host.Abort();
            this.host = BackendService.Open(this.port);
            object owner = null;
            int count;
            Assert.Throws<COMException>(() => this.proxy.AS_ApplyUpdates("orders", new byte[] { 1 }, 0, out count, ref owner));
            // The failed update never reached the static store; this holds only while no other
            // test uses the provider name orders.
            Assert.DoesNotContain("orders", (string)this.proxy.AS_GetProviderNames());
        }
    }
}
