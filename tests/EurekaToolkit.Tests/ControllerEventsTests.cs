/*
 * Checks that every handler added to a controller's OnToolChanged and OnEnd events runs during a
 * simulation, and that a handler removed between runs stops running while the others keep
 * counting.
 */
using System.IO;

using Eureka;
using EurekaStandIn;
using Xunit;

namespace EurekaToolkit.Tests
{
    /// <summary>
    /// The interop's event provider, served by the stand-in controller's connection point.
    /// </summary>
    public class ControllerEventsTests
    {
        [Fact]
        public void EveryAdvisedHandlerIsCalledUntilItIsRemoved()
        {
            Application app = new EurekaApplication();
            app.OpenProject(Path.Combine(Toolkit.CopyData("mill"), "mill.epf"), false, true);
            Controller controller = app.ActiveProject().GetControllerByIndex(0);
            int first = 0, second = 0, ends = 0;
            IEurekaControllerEvents_OnToolChangedEventHandler firstHandler = index => first++;
            controller.OnToolChanged += firstHandler;
            controller.OnToolChanged += index => second += (int)index + 1;
            controller.OnEnd += () => ends++;

            // One run raises two tool changes and one end, so first reaches 2; second grows by
            // index + 1 per change, so 2 after two changes means their indices add up to zero.
            app.Simulation.Start(1, false, 168);
            Assert.Equal(new[] { 2, 2, 1 }, new[] { first, second, ends });

            // On the second run first stays at 2, second adds another 2 to make 4, and ends
            // reaches 2.
            controller.OnToolChanged -= firstHandler;
            app.Simulation.Start(1, false, 168);
            Assert.Equal(new[] { 2, 4, 2 }, new[] { first, second, ends });
        }
    }
}
