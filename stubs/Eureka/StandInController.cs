// Stand-in for the Eureka application: a controller (channel), its tool node and the connection
// point through which its events reach the interop's event provider.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Xml;

using Eureka;

namespace EurekaStandIn
{
    class StandInController : Controller, IConnectionPointContainer
    {
        internal readonly XmlElement Element;
        readonly StandInMachine mMachine;
        readonly StandInToolNode mToolNode = new StandInToolNode();
        readonly StandInConnectionPoint mConnectionPoint;
        readonly IEurekaControllerEvents_Event mEvents;
        internal readonly List<string> ReportFiles = new List<string>();

        internal StandInController(XmlElement element, StandInMachine machine)
        {
            Element = element;
            mMachine = machine;
            mConnectionPoint = new StandInConnectionPoint(this);
            // As for the real application, the events are served by the provider that the event
            // interface names, created on this connection point container.
            ComEventInterfaceAttribute events = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(
                typeof(IEurekaControllerEvents_Event), typeof(ComEventInterfaceAttribute));
            mEvents = (IEurekaControllerEvents_Event)Activator.CreateInstance(events.EventProvider, new object[] { this });
        }

        internal string Name
        {
            get { return Element.GetAttribute("NAME"); }
        }

        internal StandInToolNode ToolNode
        {
            get { return mToolNode; }
        }

        internal StandInConnectionPoint ConnectionPoint
        {
            get { return mConnectionPoint; }
        }

        public event IEurekaControllerEvents_OnToolChangedEventHandler OnToolChanged
        {
            add { mEvents.OnToolChanged += value; }
            remove { mEvents.OnToolChanged -= value; }
        }

        public event IEurekaControllerEvents_OnEndEventHandler OnEnd
        {
            add { mEvents.OnEnd += value; }
            remove { mEvents.OnEnd -= value; }
        }

        public Machine Machine
        {
            get { return mMachine; }
        }

        internal StandInMachine StandInMachine
        {
            get { return mMachine; }
        }

        public object GetReportFiles()
        {
            return ReportFiles.ToArray();
        }

        public ToolNode GetToolNode(int Index)
        {
            return Index == 0 ? mToolNode : null;
        }

        public void SetDefaultWorkReference(int WorkReference, double x, double y, double z)
        {
            string number = WorkReference.ToString();
            foreach (XmlElement old in Element.SelectNodes("WORKREF"))
            {
                if (old.GetAttribute("N") == number)
                    Element.RemoveChild(old);
            }
            XmlElement reference = Element.OwnerDocument.CreateElement("WORKREF");
            reference.SetAttribute("N", number);
            reference.SetAttribute("X", x.ToString("R", CultureInfo.InvariantCulture));
            reference.SetAttribute("Y", y.ToString("R", CultureInfo.InvariantCulture));
            reference.SetAttribute("Z", z.ToString("R", CultureInfo.InvariantCulture));
            Element.AppendChild(reference);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            // A COM connection point container hands out an enumerator of its connection points;
            // this stub throws instead.
            throw new NotSupportedException();
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(IEurekaControllerEvents).GUID)
                throw new COMException("No connection point for " + riid, unchecked((int)0x80040200));
            ppCP = mConnectionPoint;
        }
    }

    /// <summary>
    /// Keeps the sinks advised on a controller and calls their IEurekaControllerEvents methods.
    /// </summary>
    class StandInConnectionPoint : IConnectionPoint
    {
        readonly IConnectionPointContainer mContainer;
        readonly SortedDictionary<int, IEurekaControllerEvents> mSinks = new SortedDictionary<int, IEurekaControllerEvents>();
        int mNextCookie = 1;

        internal StandInConnectionPoint(IConnectionPointContainer container)
        {
            mContainer = container;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = mNextCookie++;
            // A sink that lacks IEurekaControllerEvents throws InvalidCastException here, whereas
            // a COM Advise reports CONNECT_E_CANNOTCONNECT.
            mSinks.Add(pdwCookie, (IEurekaControllerEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            // An unknown cookie is silently ignored here, whereas a COM Unadvise reports
            // CONNECT_E_NOCONNECTION.
            mSinks.Remove(dwCookie);
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(IEurekaControllerEvents).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = mContainer;
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotSupportedException();
        }

        internal void FireToolChanged(int kineIndex)
        {
            foreach (IEurekaControllerEvents sink in new List<IEurekaControllerEvents>(mSinks.Values))
                sink.OnToolChanged(kineIndex);
        }

        internal void FireEnd()
        {
            foreach (IEurekaControllerEvents sink in new List<IEurekaControllerEvents>(mSinks.Values))
                sink.OnEnd();
        }
    }

    /// <summary>
    /// The spindle: it holds the mounted tool and stands for its own kinematic node.
    /// </summary>
    class StandInToolNode : ToolNode, TreeNode
    {
        public string MountedTool { get; internal set; }

        public TreeNode KineTreeNode
        {
            get { return this; }
        }

        public string Name
        {
            get { return "Spindle"; }
        }

        public Shapes Shapes
        {
            get { return new StandInShapes(new List<StandInShape>()); }
        }
    }
}
