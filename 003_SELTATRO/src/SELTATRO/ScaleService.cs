namespace SELTATRO
{
    using System;
    using System.Collections.Generic;
    using RemObjects.SDK.Server;
    using RemObjects.SDK.Server.ClassFactories;
    using ScaleServerService;

    /// <summary>
    /// Server side of the SELTATRO ScaleService (library "ScaleLibrary"), served wherever
    /// SolleNia.Controller serves. ReadInput and SetOutput use the terminal's I/O board; the scale
    /// calls answer from the scales of ScaleServerService.ScaleManager where the process has one.
    /// </summary>
    [StandardClassFactory()]
    [Service(Name = "ScaleService", InvokerClass = typeof(ScaleService_Invoker), ActivatorClass = typeof(ScaleService_Activator))]
    public class ScaleService : Service, IScaleService
    {
        /// <summary>
        /// The tare of each scale by name; the scales themselves keep none.
        /// </summary>
        private static readonly Dictionary<string, double> Tares = new Dictionary<string, double>();

        private static Scale GetScale(string ScaleName)
        {
            if (ScaleManager.Instance == null)
                throw new InvalidOperationException("No scales are served here");
            // GetScale adds a blank scale for an unknown name, so the name is checked first.
            if (!ScaleManager.Instance.IsValidScale(ScaleName))
                throw new ArgumentException(string.Format("Unknown scale '{0}'", ScaleName));
            return ScaleManager.Instance.GetScale(ScaleName);
        }

        public virtual bool Ping()
        {
            return true;
        }

        public virtual double GetGross(string ScaleName)
        {
            return GetScale(ScaleName).Weight;
        }

        public virtual string GetUnits(string ScaleName)
        {
            return GetScale(ScaleName).Units;
        }

        public virtual double GetTare(string ScaleName)
        {
            GetScale(ScaleName);
            lock (Tares)
            {
                double tare;
                return Tares.TryGetValue(ScaleName, out tare) ? tare : 0;
            }
        }

        public virtual void SetTare(string ScaleName, double Value)
        {
            GetScale(ScaleName);
            lock (Tares)
                Tares[ScaleName] = Value;
        }

        public virtual void AutoTare(string ScaleName)
        {
            SetTare(ScaleName, GetGross(ScaleName));
        }

        public virtual void ZeroScale(string ScaleName)
        {
            GetScale(ScaleName).Zero();
        }

        public virtual void Reboot()
        {
            foreach (string name in GetScaleNames())
                GetScale(name).Reboot();
        }

        public virtual bool ReadInput(string Id)
        {
            return IOBoard.Board.ReadInput(Id);
        }

        public virtual void SetOutput(string Id, bool State)
        {
            IOBoard.Board.SetOutput(Id, State);
        }

        public virtual string[] GetScaleNames()
        {
            if (ScaleManager.Instance == null)
                return new string[0];
            return ScaleManager.Instance.Scales.ConvertAll(s => s.ScaleName).ToArray();
        }

        public virtual double GetNet(string ScaleName)
        {
            return GetGross(ScaleName) - GetTare(ScaleName);
        }

        public virtual string StartVNC(string Password)
        {
            throw new NotSupportedException("This terminal runs no VNC server");
        }

        public virtual string StopVNC()
        {
            throw new NotSupportedException("This terminal runs no VNC server");
        }
    }
}
