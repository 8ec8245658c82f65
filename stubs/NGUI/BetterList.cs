// Stand-in for NGUI's BetterList<T> (NGUI, not in the repository): a growable array whose buffer and
// size are public, as NGUI exposes them.
using System;
using System.Collections.Generic;

public class BetterList<T>
{
    public delegate int CompareFunc(T left, T right);

    public T[] buffer;
    public int size;

    public T this[int i]
    {
        get { return buffer[i]; }
        set { buffer[i] = value; }
    }

    public IEnumerator<T> GetEnumerator()
    {
        for (int i = 0; i < size; i++)
        {
            yield return buffer[i];
        }
    }

    private void AllocateMore()
    {
        T[] newList = buffer != null ? new T[Math.Max(buffer.Length << 1, 32)] : new T[32];
        if (buffer != null && size > 0)
        {
            Array.Copy(buffer, newList, size);
        }
        buffer = newList;
    }

    public void Clear()
    {
        size = 0;
    }

    public void Release()
    {
        size = 0;
        buffer = null;
    }

    public void Add(T item)
    {
        if (buffer == null || size == buffer.Length)
        {
            AllocateMore();
        }
        buffer[size++] = item;
    }

    public void Insert(int index, T item)
    {
        if (buffer == null || size == buffer.Length)
        {
            AllocateMore();
        }
        if (index > -1 && index < size)
        {
            Array.Copy(buffer, index, buffer, index + 1, size - index);
            buffer[index] = item;
            ++size;
        }
        else
        {
            Add(item);
        }
    }

    public int IndexOf(T item)
    {
        if (buffer == null)
        {
            return -1;
        }
        EqualityComparer<T> comp = EqualityComparer<T>.Default;
        for (int i = 0; i < size; i++)
        {
            if (comp.Equals(buffer[i], item))
            {
                return i;
            }
        }
        return -1;
    }

    public bool Contains(T item)
    {
        return IndexOf(item) >= 0;
    }

    public bool Remove(T item)
    {
        int index = IndexOf(item);
        if (index < 0)
        {
            return false;
        }
        RemoveAt(index);
        return true;
    }

    public void RemoveAt(int index)
    {
        if (buffer != null && index > -1 && index < size)
        {
            --size;
            Array.Copy(buffer, index + 1, buffer, index, size - index);
            buffer[size] = default(T);
        }
    }

    public T Pop()
    {
        if (buffer != null && size != 0)
        {
            T val = buffer[--size];
            buffer[size] = default(T);
            return val;
        }
        return default(T);
    }

    /// <summary>
    /// Returns a fresh copy and leaves the buffer as it is, whereas NGUI's ToArray trims the buffer
    /// and hands back that array itself.
    /// </summary>
    public T[] ToArray()
    {
        T[] result = new T[size];
        if (size > 0)
        {
            Array.Copy(buffer, result, size);
        }
        return result;
    }

    public void Sort(CompareFunc comparer)
    {
        if (size > 1)
        {
            // Array.Sort is not stable, so equal items can change places here, whereas NGUI's
            // BetterList sorts with a swapping loop that keeps them in order.
            Array.Sort(buffer, 0, size, Comparer<T>.Create((a, b) => comparer(a, b)));
        }
    }
}
