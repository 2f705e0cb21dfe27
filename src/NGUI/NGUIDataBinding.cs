/*
 * Declares data-binding contracts. A binding exposes the paths it reads and an OnDataChange hook.
 * Parameterless or position-based delegates signal commands, value and selection changes, and list
 * inserts, removals or clears.
 */
using System.Collections.Generic;

namespace NGUI
{
    public delegate void Command();

    public interface IBinding
    {
        IList<string> ReferencedPaths { get; }
        void OnDataChange();
    }

    public delegate void ItemInsertDelegate(int position, Data insertedItem);

    public delegate void ItemRemoveDelegate(int position);

    public delegate void ItemsClearDelegate();

    public delegate void NotifyValueChanged();

    public delegate void SelectionChangeDelegate();

    public delegate void VDataChangeDelegate();
}
