/*
 * Named integer tag values in three groups, 20 to 23, 40, and 301 to 304, so code can compare tags
 * by name instead of by literal.
 */
namespace Information
{
    public class TAG
    {
        public const int TAG_CONFLUENCE_INTENSITY = 20;
        public const int TAG_CONFLUENCE_SIZE = 21;
        public const int TAG_COUNT_INTENSITY = 22;
        public const int TAG_COUNT_SIZE = 23;

        public const int TAG_COUNTIGATING = 40;
        public const int TAG_MOVER1 = 301;
        public const int TAG_MOVER2 = 302;
        public const int TAG_COUNTMOVER1 = 303;
        public const int TAG_COUNTMOVER2 = 304;

    }
}
