/*
 * Internal contract exposing integer minimum, maximum and average values as read-only properties
 * and as getter methods.
 */
namespace Algorithm.Intensity
{
    interface Intensity
    {
        int Min     { get ; } // 최솟값
        int Max     { get ; } // 최댓값
        int Average { get ; } // 평균값
        
        int GetMin();
        int GetMax();
        int GetAverage();
    }
}
