using System.Collections.Generic;

namespace PelvoVik
{
    /// <summary>
    /// An element of the species library with its lines.
    /// </summary>
    public class ElementInfo
    {
        public string name;
        public List<WavelengthInfo> wavelengths = new List<WavelengthInfo>();
    }

    /// <summary>
    /// A library line: value is its wavelength in nm and state its ion state (0 and 1 primary,
    /// 2 for II, 3 for III). wave and counts hold the spectrum's peak once hitted is set.
    /// </summary>
    public class WavelengthInfo
    {
        public double value, power, power2, wave, counts;
        public int state;
        public byte arc;
        public bool hitted;
    }

    /// <summary>
    /// A line marked on the chart: its label and wavelength in nm.
    /// </summary>
    public class LineInfo
    {
        public string name;
        public double wavelength;
    }

    /// <summary>
    /// How the laser box is cabled; stored in the registry as a DWORD.
    /// </summary>
    public enum LaserCable
    {
        None = 0,
        One = 1,
        Two = 2,
    }
}
