/*
 * Runs one client session through SegviComProxy from the command line: the proxy is pointed at a
 * host and port and logs in with a user and password. Only when the login returns code 0 does it
 * ask for the server date and run the statement given as the fifth argument. COM errors are
 * printed, and the proxy is disposed in every case.
 */
using System;
using System.Runtime.InteropServices;
using KNmSegviBD;

namespace Example
{
    // Does a calling client's part: Example.exe host port user password statement
    public static class Program
    {
        public static void Main(string[] args)
        {
            SegviComProxy proxy = new SegviComProxy();
            try
            {
                proxy.Set_Appserver(args[0], args[1]);
                object data;
                string error;
                int code = proxy.ProgramLogin(new object[] { args[2], args[3] }, out data, out error);
                Console.WriteLine("ProgramLogin: " + code + " " + error);
                if (code == 0)
                {
                    Console.WriteLine("BuscarFechaServidor: " + proxy.BuscarFechaServidor());
                    code = proxy.EjecutarSQL(new object[] { args[4] }, out data, out error);
                    // string.Join prints each item of the returned array, so a two-item answer
                    // shows as {a, b}.
                    Console.WriteLine("EjecutarSQL: " + code + " {" + string.Join(", ", (object[])data) + "} " + error);
                }
            }
            catch (COMException exception)
            {
                Console.WriteLine(exception.Message);
            }
            finally
            {
                proxy.Dispose();
            }
        }
    }
}
