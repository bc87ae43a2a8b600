// Stand-in of the maker's runtime framework (VALRELIO.Runtime): query criteria by entity field name.
// A filter is a list of equalities that must all hold; BaseEntityService turns it into SQL.
using System.Collections.Generic;

namespace VALRELIO.Runtime.Biz.Query
{
    public class Filter
    {
        internal readonly List<KeyValuePair<string, object>> Conditions = new List<KeyValuePair<string, object>>();

        public static Filter Equal(string field, object value)
        {
            Filter filter = new Filter();
            filter.Conditions.Add(new KeyValuePair<string, object>(field, value));
            return filter;
        }

        public static Filter operator &(Filter left, Filter right)
        {
            Filter filter = new Filter();
            filter.Conditions.AddRange(left.Conditions);
            filter.Conditions.AddRange(right.Conditions);
            return filter;
        }
    }

    public class Criteria
    {
        internal readonly List<string> Sorts = new List<string>();

        public Filter Filter { get; private set; }

        public Criteria SetFilter(Filter filter)
        {
            Filter = filter;
            return this;
        }

        public Criteria AddSortsAsc(string field)
        {
            Sorts.Add(field);
            return this;
        }
    }
}
