/*
 * Holds the patterning applications the instrument offers, each known only by its name.
 */
using System.Collections.Generic;

namespace Rendario.Applications.SAL
{
    public class Patterning
    {
        public List<PatterningApplication> PatterningApplications { get; set; } = new List<PatterningApplication>();
    }

    public class PatterningApplication
    {
        public string ApplicationName { get; set; }
    }
}
