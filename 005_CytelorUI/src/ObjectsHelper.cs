/*
 * Helpers that dispose each element of a collection and skip nulls. The non-generic overload also
 * skips elements that are not IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Cytelor.UI
{
    public static class ObjectsHelper
    {
        /// <summary>
        /// Only the elements are disposed. The collection is neither cleared nor disposed, so the
        /// disposed objects stay in it.
        /// </summary>
        public static void DisposeCollection( ICollection<IDisposable> list )
        {
            foreach( IDisposable disp in list )
            {
                if( disp != null )
                {
                    disp.Dispose();
                }
            }
        }

        public static void DisposeCollection( ICollection list )
        {
            IDisposable disp;
            foreach( object obj in list )
            {
                disp = obj as IDisposable;
                if( disp != null )
                {
                    disp.Dispose();
                }
            }
        }
    }
}
