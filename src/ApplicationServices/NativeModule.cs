namespace LanlaZa.ApplicationServices
{
	/// <summary>
	/// Constructors and destructors of the native holders that tie a document's reactors to it.
	/// Each holder owns one reactors object: callback table first, then the document's handle at
	/// offset 8.
	/// </summary>
	internal static unsafe class NativeModule
	{
		private const uint ReactorsSize = 16u;

		private const int DocumentHandleOffset = 8;

		/// <summary>
		/// Document reactors take no notification that reaches the managed side, so their callback
		/// table is empty; the document keeps them registered while it has subscribers.
		/// </summary>
		internal static DocumentReactorsHolder* ConstructDocumentReactorsHolder(DocumentReactorsHolder* holder, Document document)
		{
			DocumentReactors* reactors = (DocumentReactors*)Module1.@new(ReactorsSize);
			*(void**)reactors = null;
			Module1.DocumentHandleCreate((DocumentHandle*)((byte*)reactors + DocumentHandleOffset));
			Module1.DocumentReactorDocumentActivated(reactors, document);
			*(DocumentReactors**)holder = reactors;
			Module1.icApDocAddReactor(document.GetImpObj(), reactors);
			return holder;
		}

		internal static EditorReactorsHolder* ConstructEditorReactorsHolder(EditorReactorsHolder* holder, Document document)
		{
			EditorReactors* reactors = (EditorReactors*)Module1.@new(ReactorsSize);
			*(void**)reactors = Module1.EditorReactorsTable;
			Module1.DocumentHandleCreate((DocumentHandle*)((byte*)reactors + DocumentHandleOffset));
			Module1.EditorDocumentActivated(reactors, document);
			*(EditorReactors**)holder = reactors;
			Module1.icEditorAddReactor((IcEditorReactor*)reactors);
			return holder;
		}

		/// <summary>Runs the holder's destructor; the caller frees its memory.</summary>
		internal static void DestroyDocumentReactorsHolder(DocumentReactorsHolder* holder)
		{
			Module1.DeleteDocumentReactorsHolder(holder, 0u);
		}

		internal static void DestroyEditorReactorsHolder(EditorReactorsHolder* holder)
		{
			Module1.DeleteEditorReactorsHolder(holder, 0u);
		}
	}
}
