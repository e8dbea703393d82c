using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace LanlaZa.EditorInput {
   /// <summary>
   /// Provides details about a specific selected object.
   /// </summary>
   public partial class SelectedObject : IDisposable {
      #region Constructors
      /// <summary>
      /// Creates a new <see cref="SelectedObject"/> based on an <see cref="ObjectId"/>.
      /// </summary>
      /// <param name="id">The ObjectId for this selected object.</param>
      /// <param name="idsList">Additional entities in the selection box, e.g. from a crossing or a fence. 
      /// This list must not contain the <see cref="ObjectId"/> specificed with <see paramref="id"/>.</param>
      /// <param name="mtrEcsToWcs">Transformation Matrix from ECS to WCS coordinates.</param>
      /// <param name="method">Method of the specific selection as passed back by AutoCAD.</param>
      /// <param name="gsMarker">The graphics system marker of the selected object.</param>
      public SelectedObject(ObjectId id, List<ObjectId> idsList, System.ValueType mtrEcsToWcs, SelectionMethod method, nint gsMarker) {
         lock (this) {
            m_id = id;
            m_method = method;
            m_gsMarker = gsMarker;
            // Only this constructor creates details. The other constructors leave OptionalDetails
            // null unless the internal setter assigns it later.
            m_details = new SelectionDetails(idsList, mtrEcsToWcs);
         }
      }

      /// <summary>
      /// Creates a new <see cref="SelectedObject"/> based on an <see cref="ObjectId"/>.
      /// </summary>
      /// <param name="id">The ObjectId for this selected object.</param>
      /// <param name="method">Method of the specific selection as passed back by AutoCAD.</param>
      /// <param name="gsMarker">The graphics system marker of the selected object.</param>
      public SelectedObject(ObjectId id, SelectionMethod method, nint gsMarker) {
         lock (this) {
            m_id = id;
            m_method = method;
            // No sub-object picks are stored, so GetSubentities returns null for this object.
            m_gsMarker = gsMarker;
         }
      }

      /// <summary>
      /// Creates a new <see cref="SelectedObject"/> based on an <see cref="ObjectId"/>.
      /// </summary>
      /// <param name="id">The ObjectId for this selected object.</param>
      /// <param name="method">Method of the specific selection as passed back by LanlaZa.</param>
      /// <param name="gsMarker">The graphics system marker of the selected object.</param>
      public SelectedObject(ObjectId id, SelectionMethod method, int gsMarker) {
         lock (this) {
            m_id = id;
            m_method = method;
            // The int is widened with its sign, so on a 64-bit process -1 becomes
            // 0xFFFFFFFFFFFFFFFF, and GraphicsSystemMarker then returns 0xFFFFFFFF.
            m_gsMarker = new IntPtr(gsMarker);
         }
      }

      /// <summary>
      /// Constructor that is used when there are sub-object selections.
      /// </summary>
      /// <param name="id">The <see cref="ObjectId"/> for this selection</param>
      /// <param name="subSelections">List subentity selections</param>
      public SelectedObject(ObjectId id, SelectedSubObject[] subSelections) {
         lock (this) {
            m_id = id;
            // The method is always SubEntity here. The graphics marker is left at zero and
            // OptionalDetails at null.
            m_method = SelectionMethod.SubEntity;
            m_subentities = subSelections;
         }
      }
      #endregion
      #region Public Methods
      /// <summary>
      /// Gets set of sub-object selections for this object (if any, returns null if there are none).
      /// </summary>
      /// <returns>The set of sub-object selections (if any, returns null if there are none).</returns>
      public SelectedSubObject[] GetSubentities() {
         // Returns the stored array itself, not a copy, so changes to its elements are seen by
         // every caller.
         lock (this) {
            return m_subentities;
         }
      }
      /// <summary>
      /// Overridden <see cref="Object.ToString"/> method calling ToString(null).
      /// </summary>
      /// <returns>The formated ToString result.</returns>
      public override string ToString() {
         return this.ToString(null);
      }
      /// <summary>
      /// Formats the object as "(id,method,marker)".
      /// </summary>
      /// <param name="provider">Format provider.</param>
      /// <returns>The formated string.</returns>
      public string ToString(IFormatProvider provider) {
         lock (this) {
            return String.Format(provider, "({0},{1},{2})", m_id, m_method, m_gsMarker);
         }
      }
      #endregion
      #region Public Properties
      /// <summary>
      /// The objects graphic system marker. This is only valid until the next call to Document.Redraw(...).
      /// </summary>
      public unsafe uint GraphicsSystemMarker {
         get {
            lock (this) {
               // The pointer is cut to 32 bits, so on a 64-bit process the upper half is dropped.
               // A marker of 0x100000005 reads back as 5 here. Use GraphicsSystemMarkerPtr when
               // the full width matters.
               return (uint)((IntPtr)m_gsMarker).ToPointer();
            }
         }
      }

      /// <summary>
      /// Returns the marker at full pointer width, without the truncation GraphicsSystemMarker
      /// applies.
      /// </summary>
      public nint GraphicsSystemMarkerPtr {
         get {
            lock (this) {
               return m_gsMarker;
            }
         }
      }

      /// <summary>
      /// The ObjectId of the selected Entity.
      /// </summary>
      public ObjectId ObjectId {
         get {
            lock (this) {
               return m_id;
            }
         }
      }

      /// <summary>
      /// Retreives the method used by the user to select the object.
      /// </summary>
      public SelectionMethod SelectionMethod {
         get {
            lock (this) {
               return m_method;
            }
         }
      }

      /// <summary>
      /// Gives access to optional details of the selection.
      /// </summary>
      public SelectionDetails OptionalDetails {
         get {
            lock (this) {
               return m_details;
            }
         }
         internal set {
            lock (this) {
               m_details = value;
            }
         }
      }
      #endregion
      #region Finalization
      /// <summary>
      /// Implementation of dispose pattern
      /// </summary>
      /// <param name="disposing">true if called from Dispose, false if called from the Finalizer.</param>
      virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
         // This type holds nothing to release. Derived types override this to free their own
         // resources, and must still call the base.
         if (disposing) {
            // No disposable resources to clean
         }
      }
      /// <summary>
      /// Cleans up any resources being held
      /// </summary>
      public void Dispose() {
         Dispose(true);
         // Suppressing finalization keeps a disposed object from being queued for any finalizer a
         // derived type adds.
         GC.SuppressFinalize(this);
      }
      #endregion
      #region Private Fields
      // Member variables
      private SelectionDetails m_details;
      private nint m_gsMarker;
      private ObjectId m_id;
      private SelectionMethod m_method;
      private SelectedSubObject[] m_subentities;
      #endregion
   }

   /// <summary>
   /// Represents a collection of selected objects.
   /// </summary>
   public abstract class SelectionSet : System.Collections.ICollection, System.IDisposable {
      #region Static Constructors
      /// <summary>
      /// Builds a SelectionSet containing the objects represented by the supplied <see cref="ObjectId"/>s.
      /// All <see paramref="ids"/> must be represent objects in the same drawing.
      /// </summary>
      /// <param name="ids">ObjectIds to include in the new selection.</param>
      /// <returns>A SelectionSet containing ids. Returns null if no ObjectIds are passed in.</returns>
      public static SelectionSet FromObjectIds(ObjectId[] ids) {
         // Only a null array yields null. An empty array still produces a set, whose contents are
         // read later from the ids.
         if (ids == null)
            return null;
         return new SelectionSetDelayMarshalled(ids);
      }
      #endregion
      #region Finalization
      /// <summary>
      /// Implementation of dispose pattern
      /// </summary>
      /// <param name="disposing">true if called from Dispose, false if called from the Finalizer.</param>
      virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
         if (disposing) {
            // No disposable resources to clean
         }
      }
      /// <summary>
      /// Cleans up any resources being held
      /// </summary>
      public void Dispose() {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
      #endregion
      #region Protected Constructors
      /// <summary>
      /// Constructor.
      /// </summary>
      protected SelectionSet() {}
      #endregion
      #region Internal methods
      /// <summary>
      /// Returns the ADS name of the selection set.
      /// </summary>
      /// <returns>AdsName of the selection set.</returns>
      virtual internal AdsName GetAdsName() {
         // The base set has no ADS name. GetAdsNameCopy returns whatever a derived set supplies,
         // called while the set is locked.
         return null;
      }
      /// <summary>
      /// Returns the ADS name of the selection set.
      /// </summary>
      /// <returns>AdsName of the selection set.</returns>
      internal AdsName GetAdsNameCopy() {
         lock (this) {
            return GetAdsName();
         }
      }
      #endregion
      #region Public Methods
      /// <summary>
      /// Gets the number of selected objects in this selection set.
      /// </summary>
      public virtual int Count {
         // The base set is empty. Derived sets override Count together with the indexer, and
         // CopyTo relies on both agreeing.
         get { return 0; }
      }

      /// <summary>
      /// Copies all objects in this selection set to an Array, starting at a particular index.
      /// </summary>
      /// <param name="items">The destination array.</param>
      /// <param name="index">Index of the destination array, where to start copying.</param>
      public void CopyTo(SelectedObject[] items, int index) {
         lock (this) {
            // Writes Count items starting at index. The destination must hold at least index +
            // Count elements. Otherwise an IndexOutOfRangeException is thrown after the earlier
            // items have already been written.
            for(int iIndex=0; iIndex<this.Count; iIndex++)
               items[iIndex+index] = this[iIndex];
         }
      }

      /// <summary>
      /// Copies all objects in this selection set to an Array, starting at a particular index.
      /// </summary>
      /// <param name="items">The destination array.</param>
      /// <param name="index">Index of the destination array, where to start copying.</param>
      virtual public void CopyTo(Array items, int index) {
         lock (this) {
            for (int iIndex = 0; iIndex < this.Count; iIndex++)
               items.SetValue(this[iIndex],iIndex+index);
         }
      }

      /// <summary>
      /// Returns this instance.
      /// </summary>
      virtual public object SyncRoot {
         // This is the same object that CopyTo and GetAdsNameCopy lock on, so locking SyncRoot
         // excludes those calls.
         get {return this;}
      }

      /// <summary>
      /// Indicates whether this SelectionSet is supports multi-threaded access. SelectionSets are NOT thread-safe, sorry.
      /// </summary>
      virtual public bool IsSynchronized {
         get {return false;}
      }

      /// <summary>
      /// Gets an object that can be used to iterate through this selection set.
      /// </summary>
      /// <returns>An object that can be used to iterate through this selection set.</returns>
      virtual public System.Collections.IEnumerator GetEnumerator() {
         // The base set provides no enumerator, and callers get null unless a derived set
         // overrides this.
         return null;
      }

      /// <summary>
      /// Gets an array of ObjectIds for the selected objects.
      /// </summary>
      /// <returns>An array of ObjectIds.</returns>
      virtual public ObjectId[] GetObjectIds() {
         // The base set returns null rather than an empty array.
         return null;
      }

      /// <summary>
      /// Gets an individual SelectedObject out of this SelectionSet based on the 0 based index.
      /// </summary>
      virtual public SelectedObject this[int index] {
         get {
            return null;
         }
      }
      #endregion
   }

   /// <summary>
   /// Base class for all prompt classes.
   /// </summary>
   public class PromptSelectionResult : IDisposable {
      #region Constructors
      internal unsafe PromptSelectionResult(int intStatus, [MarshalAs(UnmanagedType.U1)] bool allowDuplication, [MarshalAs(UnmanagedType.U1)] bool allowSubSelection, [MarshalAs(UnmanagedType.U1)] bool forceSubSelections, [MarshalAs(UnmanagedType.U1)] bool optionalDetails, IcEdSelectionSetResultInterface* result) {
         lock (this) {
            CommonInit(intStatus);
            m_value = null;
            // A set is built only for an OK status with a non-null native result. For every other
            // status the Value stays null.
            if ((m_status == PromptStatus.OK) && (result != null)) {
               m_value = new SelectionSetDelayMarshalled(allowDuplication, allowSubSelection, forceSubSelections, optionalDetails, result);
               if (m_value != null) {
                  // An OK reply that picked nothing is reported as None with a null Value. A Value
                  // set by this constructor therefore held at least one object when it was built.
                  if (m_value.Count > 0)
                     m_status = PromptStatus.OK;
                  else {
                     m_status = PromptStatus.None;
                     m_value = null;
                  }
               }
               else
                  m_status = PromptStatus.None;
            }
         }
      }
      #endregion
      #region Finalization
      /// <summary>
      /// Implementation of dispose pattern
      /// </summary>
      /// <param name="disposing">true if called from Dispose, false if called from the Finalizer.</param>
      virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
         if (disposing) {
            // No disposable resources to clean
         }
      }
      /// <summary>
      /// Cleans up any resources being held
      /// </summary>
      public void Dispose() {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
      #endregion
      #region Private methods
      /// <summary>
      /// Error is the default, so any code other than the four listed cases is reported as Error.
      /// </summary>
      void CommonInit(int intCode) {
         m_status = PromptStatus.Error;
         switch (intCode) {
            case (int)Icad.PromptStatus.RTCAN: m_status = PromptStatus.Cancel; break;
            case (int)Icad.PromptStatus.RTNONE: m_status = PromptStatus.None; break;
            case (int)Icad.PromptStatus.RTMODELESS: m_status = PromptStatus.Modeless; break;
            case (int)Icad.PromptStatus.RTNORM: m_status = PromptStatus.OK; break;
         }
      }
      #endregion
      #region Public Properties
      /// <summary>
      /// Gets the status of the Result.
      /// </summary>
      public PromptStatus Status {
         get {
            lock (this) {
               return m_status;
            }
         }
      }
      /// <summary>
      /// The value returned from the selection.
      /// </summary>
      public SelectionSet Value {
         get {
            lock (this) {
               return m_value;
            }
         }
      }
      #endregion
      #region Private Fields
      PromptStatus m_status;
      SelectionSet m_value;
      #endregion
   }

   /// <summary>
   /// Base class for all prompt classes.
   /// </summary>
   public class PromptResult : IDisposable {
      #region Constructors
      internal unsafe PromptResult(int retcode, string stringResult) {
         lock (this) {
            // Error is the default for any retcode not listed below. The string passed in is kept
            // whatever the code.
            m_status = PromptStatus.Error;
            m_stringResult = stringResult;
            switch (retcode) {
               case (int)Icad.PromptStatus.RTCAN: m_status = PromptStatus.Cancel; break;
               case (int)Icad.PromptStatus.RTNONE: m_status = PromptStatus.None; break;
               case (int)Icad.PromptStatus.RTMODELESS: m_status = PromptStatus.Modeless; break;
               // Keyword results always carry a non-null StringResult. A null string is replaced
               // by a zero-length one.
               case (int)Icad.PromptStatus.RTKWORD:
                  if (stringResult != null) {
                     m_stringResult = stringResult;
                  }
                  else {
                     try {
                        m_stringResult = new string('\0', 0);
                     }
                     finally { }
                  }
                  m_status = PromptStatus.Keyword;
                  break;
               case (int)Icad.PromptStatus.RTNORM: m_status = PromptStatus.OK; break;
            }
         }
      }

      /// <summary>
      /// The status is taken as given, with no translation from a return code.
      /// </summary>
      internal PromptResult(PromptStatus status, string result) {
         lock (this) {
            m_status = status;
            m_stringResult = result;
         }
      }
      #endregion
      #region Internal Methods
      internal void SetStatus(PromptStatus value) {
         lock (this) {
            m_status = value;
         }
      }
      internal void SetStringResult(string value) {
         lock (this) {
            m_stringResult = value;
         }
      }
      internal virtual void SetValue(object value) {
         lock (this) {
            // Any non-string value throws InvalidCastException. Null is accepted and stored as a
            // null string.
            m_stringResult = (string)value;
         }
      }
      #endregion
      #region Public Methods
      /// <summary>
      /// Method to output this class as string
      /// </summary>
      /// <param name="provider">Format provider.</param>
      /// <returns>The formated string.</returns>
      public string ToString(IFormatProvider provider) {
         lock (this) {
            // Produces "(Status,String)", for example "(OK,abc)". A null string renders as
            // nothing, as in "(None,)".
            return String.Format(provider, "({0},{1})", new object[] {
               m_status, m_stringResult});
         }
      }
      /// <summary>
      /// Overridden ToString method which calls ToString(null)
      /// </summary>
      public override string ToString() {
         // A null provider makes String.Format use the current culture.
         return ToString(null);
      }
      #endregion
      #region Finalization
      /// <summary>
      /// Implementation of dispose pattern
      /// </summary>
      /// <param name="disposing">true if called from Dispose, false if called from the Finalizer.</param>
      virtual protected void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
         if( disposing ) {
            // No disposable resources to clean
         }
      }
      /// <summary>
      /// Cleans up any resources being held by this object.
      /// </summary>
      public void Dispose() {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
      #endregion
      #region Public Properties
      /// <summary>
      /// Gets the status of the Result.
      /// </summary>
      public PromptStatus Status {
         get {
            lock (this) {
               return m_status;
            }
         }
      }
      /// <summary>
      /// Gets the value of a string result.
      /// </summary>
      public string StringResult {
         get { return m_stringResult; }
      }
      #endregion
      #region Private Fields
      PromptStatus m_status;
      string m_stringResult;
      #endregion
   }
}
