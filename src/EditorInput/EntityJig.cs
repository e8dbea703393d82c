/*
 * Base for jigs that drag one entity. It stores the entity, and when the jig's native object is
 * created it hands JigExchange the entity's unmanaged pointer together with itself. Subclasses
 * supply Update, and Dispose forwards to the Jig base in both modes.
 */
using System;
using Teigha.DatabaseServices;
using System.Runtime.ExceptionServices;

namespace LanlaZa.EditorInput
{
    public abstract class EntityJig :
        Jig
    {
        protected internal EntityJig(Entity entity)
        {
            // If a step in the try throws, the flag left false makes the finally dispose the
            // partly built jig. The exception still propagates.
            bool bNoException = false;

            try
            {
                m_entity = entity;
                bNoException = true;
            }
            finally
            {
                if (!bNoException)
                {
                    Dispose(true);
                }
            }
        }

        protected unsafe override IcEdJig* CreateImpJig()
        {
            if (m_entity != null)
            {
                // A null entity yields a native jig created without an entity pointer.
                return JigExchange.CreateJig((OdDbEntity*)m_entity.UnmanagedObject.ToPointer(), this);
            }

            return JigExchange.CreateJig(null, this);
        }

        protected internal abstract bool Update();

        protected Entity Entity
        {
            [HandleProcessCorruptedStateExceptions]
            get
            {
                lock(this)
                return m_entity;
            }
        }

        #region IDisposable Members

        private void CleanUp()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    CleanUp();
                }
                finally
                {
                    // The finally makes the base dispose run even if CleanUp throws.
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        #endregion IDisposable Members

        private Entity m_entity;
    }
}
