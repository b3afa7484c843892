namespace SolleNia
{
    using RemObjects.SDK;
    using RemObjects.SDK.Server;

    /// <summary>
    /// Holds the terminal form that UnattendedService forwards to, and the server channel that
    /// serves the terminal's services (UnattendedService and the SELTATRO ScaleService) at
    /// http://host:Port/soap, and at /bin for SELTATRO.ScaleServiceClient.
    /// </summary>
    public static class Controller
    {
        private static IpHttpServerChannel fServerChannel;

        public static UnattendedForm MainForm { get; set; }

        public static int Port { get; set; }

        public static void StartServer()
        {
            StopServer();
            fServerChannel = new IpHttpServerChannel();
            fServerChannel.Port = Port;
            fServerChannel.Dispatchers.Add("soap", new SoapMessage());
            fServerChannel.Dispatchers.Add("bin", new BinMessage());
            fServerChannel.Active = true;
        }

        /// <summary>
        /// Does nothing when the server was never started.
        /// </summary>
        public static void StopServer()
        {
            if (fServerChannel == null)
                return;
            fServerChannel.Active = false;
            fServerChannel.Dispose();
            fServerChannel = null;
        }
    }
}
