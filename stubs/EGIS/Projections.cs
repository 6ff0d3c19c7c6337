// Stand-in for the coordinate reference systems of the EGIS map library: it knows WGS 84
// (EPSG 4326), the only system the map uses, by its id and well-known text.
using System;

namespace EGIS.Projections
{
    public interface ICRS
    {
        string WKT { get; }
    }

    public class CoordinateReferenceSystemFactory
    {
        public static CoordinateReferenceSystemFactory Default { get; } = new CoordinateReferenceSystemFactory();

        private class Crs : ICRS
        {
            public string WKT { get; set; }
        }

        public ICRS GetCRSById(int id)
        {
            if (id != 4326) throw new ArgumentException("Unknown coordinate reference system " + id);
            return new Crs { WKT = "GEOGCS[\"WGS 84\",DATUM[\"WGS_1984\",SPHEROID[\"WGS 84\",6378137,298.257223563]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]" };
        }
    }
}
