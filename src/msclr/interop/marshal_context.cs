/*
 * Owns the objects added to _clean_up_list and, on Dispose, disposes each one that implements
 * IDisposable, in list order.
 */
using System;
using System.Collections.Generic;

namespace msclr.interop
{
    internal class marshal_context : IDisposable
    {
        // Methods
        private void CleanUp()
        {
            // Walks the list once; entries that are not IDisposable are skipped, and an exception
            // from one Dispose stops the rest.
            IEnumerator<object> enumerator = this._clean_up_list.GetEnumerator();
            if (enumerator.MoveNext())
            {
                IDisposable disposable;
                do
                {
                    disposable = (enumerator.Current as IDisposable);
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                while (enumerator.MoveNext());
            }
        }

        /// <summary>
        /// Dispose(false) does nothing, so list entries are disposed only through Dispose().
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Fields
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();
    }
}
