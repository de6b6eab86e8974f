/*
 * Provides the LAN player component: its id, an empty default property set, placeholder editors,
 * and a factory that creates a LanPlayer bound to this proxy. It also owns one ClientRegistry,
 * created with the proxy and exposed through Registry for its whole lifetime.
 */
using System.Collections.Generic;
using Norvovex.Properties;
using System.Windows.Forms;

namespace Norvovex.Components.Playing.Lan {
    public class LanPlayerProxy : PlayerProxy {
        //Globals
        
        static readonly Dictionary<string, string> defopts = new Dictionary<string, string> {            
        };

        const string ID = "norvovex.playing.lan.v1";

        readonly ClientRegistry registry;

        public override string Id { get { return ID; } }
        public ClientRegistry Registry { get { return registry; } }

        public LanPlayerProxy() 
            : base(new PropertyCollection(ID, defopts)) {
            registry = new ClientRegistry();
        }

        public override PropertyCollectionEditor GetPropertyCollectionEditor() {
            // A new editor is built on each call; it shows an empty form because the proxy defines
            // no options.
            return new EditorImpl(Properties);
        }

        public override PropertiesEditor GetPropertiesEditor() {
            // The per-component editor likewise shows an empty control.
            return new PropertiesEditorImpl(Properties);
        }

        protected override Component Create() {
            return new LanPlayer(this);
        }

        class EditorImpl : PropertyCollectionEditor {

            public EditorImpl(PropertyCollection properties)
                : base(properties) {
            }

            protected override Form OnShowEditor(PropertyCollection properties) {
                return new EmptyEditor();
            }
        }

        class PropertiesEditorImpl : PropertiesEditor {

            public PropertiesEditorImpl(PropertyCollection properties)
                : base(properties) {
            }

            protected override System.Windows.Forms.Control OnGetControl(PropertyCollection properties) {
                return new Playing.View.EmptyControl();
            }
        }
    }
}
