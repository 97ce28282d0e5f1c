namespace M4ConfigNamespace
{
    /// <summary>
    /// Base description of an attached device
    /// </summary>
    class Device
    {
        /// <summary>
        /// Port and Address are set by both MLCDevice constructors; HardwareID only by the full
        /// one.
        /// </summary>
        public string Port { get; set; }
        public string Address { get; set; }
        public string CStat { get; set; }
        public string HardwareID { get; set; }
    }
}
