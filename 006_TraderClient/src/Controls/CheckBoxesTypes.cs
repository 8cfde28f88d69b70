namespace TraderClient.Controls
{
    /// <summary>
    /// Check box mode of a TreeListView: None shows no boxes, Simple checks one item, Recursive
    /// also checks its children and checks a parent once all its children are checked.
    /// </summary>
    public enum CheckBoxesTypes
    {
        None,
        Simple,
        Recursive
    }
}
