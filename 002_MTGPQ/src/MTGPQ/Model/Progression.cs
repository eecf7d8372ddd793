/*
 * Builds the runtime view of plane progression by pairing each plane in the static plane database
 * with its saved PlaneInfo, or with a fresh one, and caches the series data from the series
 * database. UpdateInfo does all the loading, so both the constructor and any later refresh go
 * through it. The getters hand out the cached lists themselves rather than copies.
 */
using System.Collections.Generic;
using MTGPQ.Data;

namespace MTGPQ.Model
{
    public class Progression
    {
        private ProgressionInfo _info;
        private List<Plane> _planes = new List<Plane>();
        private List<SeriesData> _series = new List<SeriesData>();

        public Progression(ProgressionInfo info)
        {
            UpdateInfo(info);
        }

        public ProgressionInfo Info
        {
            get { return _info; }
        }

        /// <summary>
        /// Replaces the stored info and rebuilds both caches from the databases. A plane with no
        /// saved entry gets a new PlaneInfo with only its Id set, and that PlaneInfo is not added
        /// to _info.Planes.
        /// </summary>
        public void UpdateInfo(ProgressionInfo info)
        {
            _info = info;

            // Gives the Find below a list to search when the saved info carries no planes.
            if (_info.Planes == null)
            {
                _info.Planes = new List<PlaneInfo>();
            }

            IEnumerable<Entity> planes = ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneDatabase>().GetPlanes();
            _planes.Clear();

            foreach (Entity entity in planes)
            {
                PlaneData data = entity.GetComponent<PlaneData>();
                // The saved entry is matched on the entity's Id, while a newly created entry takes
                // its Id from the PlaneData component.
                PlaneInfo planeInfo = _info.Planes.Find(x => x.Id == entity.Id);

                if (planeInfo == null)
                {
                    planeInfo = new PlaneInfo();
                    planeInfo.Id = data.Id;
                }

                _planes.Add(new Plane(data, planeInfo));
            }

            List<Entity> series = ApplicationContextProxy.StaticDatabaseLocator.Get<ISeriesDatabase>().GetSeries();
            _series.Clear();

            foreach (Entity entity in series)
            {
                SeriesData seriesData = entity.GetComponent<SeriesData>();
                _series.Add(seriesData);
            }
        }

        /// <summary>
        /// Returns null when no plane has the id; string.Equals compares ordinally and is
        /// case-sensitive.
        /// </summary>
        public Plane GetPlane(string id)
        {
            return _planes.Find(plane => string.Equals(plane.Id, id));
        }

        public List<Plane> GetPlanes()
        {
            return _planes;
        }

        /// <summary>
        /// SeriesType.All returns the full cached list, hidden planes included, whatever
        /// getHiddenPlanes says. Any other series gets a new list filtered by series, from which
        /// hidden planes are dropped unless getHiddenPlanes is true.
        /// </summary>
        public List<Plane> GetPlanesInSeries(SeriesType series, bool getHiddenPlanes = false)
        {
            if (series == SeriesType.All)
            {
                return _planes;
            }

            List<Plane> planes = new List<Plane>();

            for (int i = 0; i < _planes.Count; i++)
            {
                if (_planes[i].PlaneSeries == series)
                {
                    if (getHiddenPlanes || !_planes[i].HiddenInStoryMode)
                    {
                        planes.Add(_planes[i]);
                    }
                }
            }

            return planes;
        }

        public List<SeriesData> GetSeries()
        {
            return _series;
        }

        public void UnlockDefault()
        {
        }
    }
}
