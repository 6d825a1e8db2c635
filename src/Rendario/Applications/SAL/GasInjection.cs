/*
 * Nests gas injection data: GasInjection holds one Gis, whose ports each carry a gas type string.
 */
using System.Collections.Generic;

namespace Rendario.Applications.SAL
{
    public class GasInjection
    {
        public Gis Gis { get; set; } = new Gis();
    }

    public class Gis
    {
        public List<GisPort> Ports { get; set; } = new List<GisPort>();
    }

    public class GisPort
    {
        public string GasType { get; set; }
    }
}
