// Stand-in for the delivery controller (the "Obrotro.Broker.Admin.V2" snap-in, which commands a controller
// at an admin address): Get-BrokerDesktopGroup and Get-BrokerTag, answered from the stand-in description
// file. It is not the real thing.
using System.Collections.Generic;
using System.Linq;
using static System.Management.Automation.StandIn.StandInDescription;

namespace System.Management.Automation.StandIn
{
    internal static class DeliveryController
    {
        internal const string SnapIn = "Obrotro.Broker.Admin.V2";

        // Each writes one object per <deliveryGroup> / <tag> of the server at -AdminAddress ("localhost"
        // without it): Uuid (System.Guid) and Name (string).
        internal static readonly StandInCommand[] Commands =
        {
            new StandInCommand("Get-BrokerDesktopGroup", new[] { "AdminAddress" }, p => Items(p, "deliveryGroup")),
            new StandInCommand("Get-BrokerTag", new[] { "AdminAddress" }, p => Items(p, "tag")),
        };

        private static IEnumerable<PSObject> Items(IDictionary<string, object> parameters, string element) =>
            Server(ParameterText(parameters, "AdminAddress", "localhost"), "Delivery controller").Elements(element)
                .Select(e => new PSObject(("Uuid", Guid.Parse(Attribute(e, "uuid"))), ("Name", Attribute(e, "name"))));
    }
}
