/*
 * Named options for a list view control: drawing style, which embedded editor is active,
 * interaction state, hit-test region, grid line placement and style, sort algorithm and grid mode.
 * Every member takes default numbering from zero in declaration order, so any stored or compared
 * integer value shifts if members are inserted or reordered.
 */
namespace STATLibrary.Control
{
    public enum ListStyles
    {
        Normal,
        SuperFlat,
        XP
    };
    public enum ActivatedEmbeddedTypes
    {
        None,
        UserType,
        TextBox,
        ComboBox,
        DateTimePicker
    };
    public enum ListStates
    {
        stateNone,
        stateSelecting,
        stateColumnSelect,
        stateColumnResizing
    };
    public enum ListRegion
    {
        header,
        client,
        nonclient
    };
    public enum GridLines
    {
        gridBoth,
        gridVertical,
        gridHorizontal
    };
    public enum GridLineStyles
    {
        gridNone,
        gridDashed,
        gridSolid
    };
    public enum SortTypes
    {
        None,
        InsertionSort,
        MergeSort,
        QuickSort
    };
    public enum GridTypes
    {
        gridNormal,
        gridOnExists
    };
}
