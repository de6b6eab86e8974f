using System.Windows.Forms;

namespace Norvovex.Components.Playing
{
    /// <summary>
    /// The player proxy is used to instantiate a <see cref="Player"/>.
    /// </summary>
    public abstract class PlayerProxy : ComponentProxy
    {
        public abstract PropertiesEditor GetPropertiesEditor();

        /// <summary>
        /// The proxy is created with true passed to the base, together with the properties it is
        /// given.
        /// </summary>
        protected PlayerProxy(PropertyCollection properties)
            : base(true, properties)
        {
        }

        public Player GetPlayer()
        {
            // Returns null while no component exists. A component that is not a Player throws
            // InvalidCastException.
            return Component != null ? (Player)Component : null;
        }

        internal void ShowView()
        {
            if (Status != ComponentStatus.Running)
            {
                return;
            }

            // The cast relies on the running component of a PlayerProxy always being a Player.
            var player = (Player) Component;
            player.ShowViews();
        }

        internal void AddOutput(Language language)
        {
            if (Status != ComponentStatus.Running)
            {
                return;
            }

            var player = (Player) Component;
            Output output = player.AddOutput(language);
            // AddOutput returns null when the language already has an output or the player made
            // none: then there is no new view to create.
            if (output != null)
                player.CreateView(output);
        }

        internal void RemoveOutput(Language language)
        {
            if (Status != ComponentStatus.Running)
            {
                return;
            }

            var player = (Player)Component;
            player.RemoveOutput(language);
        }

        public PlayerControl GetPlayerControl()
        {
            return new PlayerControl(this) { Dock = DockStyle.Fill };
        }
    }
}
