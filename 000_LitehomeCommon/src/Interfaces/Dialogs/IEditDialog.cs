namespace Litehome.Interfaces.Dialogs;

/// <summary>
/// A dialog that edits the given item.
/// </summary>
public interface IEditDialog<T>
{
    T Item { get; set; }
}
