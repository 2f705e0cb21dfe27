/*
 * Typed weak reference with implicit conversions both ways; converting back yields null for a null
 * Ref or a collected target.
 */
using System;

public class Ref<T> : WeakReference where T : class
{
    public Ref ( T o ) : base( o )
    {
    }

    public void Set ( T o )
    {
        Target = o;
    }

    public static implicit operator T ( Ref<T> r )
    {
        if(r != null)
            return (T)r.Target;
        return null;
    }

    public static implicit operator Ref<T> ( T o )
    {
        return new Ref<T>(o);
    }
}
