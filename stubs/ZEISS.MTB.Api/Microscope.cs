// Stand-in for the vendor's MTB API (not the real one) and the microscope behind it: one simulated
// microscope in this process, shared by every MTBConnection, with the components of Components.cs.
using System;
using System.Collections.Generic;

namespace ZEISS.MTB.Api
{
    public class MTBConnection
    {
        private static readonly Microscope scope = Microscope.Shared;

        /// <summary>
        /// The client ID of this connection's login; empty when logged out.
        /// </summary>
        public string ID { get; private set; } = "";

        /// <summary>
        /// Both version properties give fixed texts from this stub, not the version of an MTB
        /// installation as the real connection reports.
        /// </summary>
        public string MTBVersion { get { return Microscope.Version; } }

        public string MTBBuildVersion { get { return Microscope.Build; } }

        public void Login(string language, out string id)
        {
            id = ID = scope.Login();
        }

        public void Init(string id)
        {
            scope.Init(id);
        }

        public IMTBRoot GetRoot(string id)
        {
            scope.CheckClient(id, true);
            return scope;
        }

        public void Logout(string id)
        {
            scope.Logout(id);
            if (id == ID)
            {
                ID = "";
            }
        }
    }

    /// <summary>
    /// The simulated microscope: its root with one device, the logged-in clients and the
    /// components.
    /// </summary>
    internal sealed class Microscope : IMTBRoot, IMTBDevice
    {
        public const string Version = "1.0 (stand-in)";
        public const string Build = "stand-in microscope 1.0.0";

        public static readonly Microscope Shared = new Microscope();

        // Client ID -> whether Init was called for it.
        private readonly Dictionary<string, bool> clients = new Dictionary<string, bool>();
        private readonly List<Component> components = new List<Component>();

        private Microscope()
        {
            components.Add(new Focus(this));
            components.Add(new Changer(this, "MTBObjectiveChanger", 1, 6));
            components.Add(new Changer(this, "MTBRLTLSwitch", 0, 1));
            components.Add(new Lamp(this));
            components.Add(new FieldStop(this));
            components.Add(new Changer(this, "MTBTLFilterChanger1", 1, 4));
            components.Add(new Changer(this, "MTBTLFilterChanger2", 1, 4));
            components.Add(new Changer(this, "MTBTLVirtualFilterChanger", 1, 8));
            components.Add(new Part(this, "MTBCondenserProperties"));
            components.Add(new Part(this, "MTBEyePiece"));
            components.Add(new Part(this, "MTBMicroscopeManager"));
            components.Add(new Part(this, "MTBObject"));
        }

        public string Login()
        {
            string id = Guid.NewGuid().ToString("N");
            clients[id] = false;
            return id;
        }

        public void Init(string id)
        {
            CheckClient(id, false);
            clients[id] = true;
        }

        public void Logout(string id)
        {
            CheckClient(id, false);
            clients.Remove(id);
            foreach (Component component in components)
            {
                component.Release(id);
            }
        }

        public void CheckClient(string id, bool initialized)
        {
            bool init;
            if (id == null || !clients.TryGetValue(id, out init))
            {
                throw new ArgumentException("unknown client ID: " + id);
            }
            if (initialized && !init)
            {
                throw new InvalidOperationException("client not initialized: " + id);
            }
        }

        public int GetDeviceCount()
        {
            return 1;
        }

        public IMTBDevice GetDevice(int index)
        {
            if (index != 0)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            return this;
        }

        public MTBAccessibility Accessibility
        {
            get { return clients.Count > 0 ? MTBAccessibility.MTBAccessibility_Operable : MTBAccessibility.MTBAccessibility_NotOperable; }
        }

        public int GetComponentCount()
        {
            return components.Count;
        }

        public IMTBComponent GetComponent(int index)
        {
            return components[index];
        }
    }
}
