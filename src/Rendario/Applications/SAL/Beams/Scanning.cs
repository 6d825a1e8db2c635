using System.Collections.Generic;

namespace Rendario.Applications.SAL.Beams
{
    public class Scanning
    {
        /// <summary>
        /// Scan resolutions such as "1536x1024".
        /// </summary>
        public List<string> Resolutions { get; set; } = new List<string>();
    }
}
