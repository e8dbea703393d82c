/*
 * Walks a SelectionSet by index, starting before the first item, and reads each item through the
 * set's indexer.
 */
using System;
using System.Collections;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using System.Runtime.ExceptionServices;
using LanlaZa.EditorInput;

// We've calculated everything for the selection set, so just enumerate over it
class SelectedObjectEnumerator : IEnumerator
{
    private readonly SelectionSet m_col;
    private int m_i;

    public SelectedObjectEnumerator(SelectionSet selSet)
    {
        lock (this)
        {
            this.m_col = selSet;
            // -1 means before the first item, so the first MoveNext lands on index 0.
            this.m_i = -1;
        }
    }

    [HandleProcessCorruptedStateExceptions]
    public virtual bool MoveNext()
    {
        lock (this)
        {
            m_i++;
            // Count is read on each call. Example: with Count 2, three calls return true, true and
            // false, and the index ends at 2.
            return (m_i < m_col.Count);
        }
    }

    [HandleProcessCorruptedStateExceptions]
    public virtual void Reset()
    {
        lock (this)
        {
            this.m_i = -1;
        }
    }

    public virtual object Current
    {
        [HandleProcessCorruptedStateExceptions]
        get
        {
            lock (this)
            {
                int i = this.m_i;
                // Outside 0 to Count-1, as before the first MoveNext or past the end, Current
                // throws InvalidOperationException.
                if ((0 <= i) && (i < this.m_col.Count))
                    return this.m_col[i];
                else
                    throw new InvalidOperationException();
            }
        }
    }
}
