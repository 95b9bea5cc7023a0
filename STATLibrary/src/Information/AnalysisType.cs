/*
 * Analysis and tool modes as int values numbered in declaration order, from Growth_Curve at 0 to
 * Matrix_Movie at 12.
 */
namespace Information
{
    public enum AnalysisType : int
    {
        Growth_Curve = 0,
        Wound_Healing,
        Attached_Cell_Counting,
        Scratch,
        Single_Spheroid,
        Whole_Intensity_Level,
        PlateMapMaker,
        Image_Editor,
        Movie_Maker,
        Project_Manager,
        Single_Movie,
        Train_Movie,
        Matrix_Movie
    };
}
