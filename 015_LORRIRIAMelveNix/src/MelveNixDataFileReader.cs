using System;

namespace LORRIRIA.MelveNix
{
    // abstract base class
    // ABC handles Dispose() and Finalize().
    // Derived classes must do the following in their own files:
    //		modify the declaration so that it derives from ABC
    //		implement the abstract methods/properties
    public abstract class MelveNixDataFileReader : IDisposable
    {
        public abstract bool Read();
        public abstract void Close();
        public abstract MelveNixDataFileFields Fields { get; }


        bool m_disposed = false;

        protected MelveNixDataFileReader()
        {
        }


        ~MelveNixDataFileReader()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing, so Close runs at most once through this path.
            if(!this.m_disposed)
            {
                // Close runs only from Dispose(); the finalizer passes false and skips it, so an
                // undisposed reader is never closed here.
                if(disposing)
                {
                    Close();
                }

                m_disposed = true;
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
