namespace Norvovex.Components.Playing.Mercurio
{
    /// <summary>
    /// The settings of one language's Mercurio output: the same media switches as a LAN output.
    /// </summary>
    public class MercurioOutputControl : Lan.LanOutputControl
    {
        public MercurioOutputControl(PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
