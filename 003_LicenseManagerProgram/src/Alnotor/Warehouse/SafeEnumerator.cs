using System;
using System.Collections;
using System.Threading;

namespace Alnotor.Warehouse
{
	/// <summary>
	/// Walks a list while holding the reader lock it is handed, and releases that lock when
	/// disposed, as foreach does.
	/// </summary>
	public class SafeEnumerator : IEnumerator, IDisposable
	{
		readonly IEnumerator inner;
		ReaderWriterLock readerLock;

		public SafeEnumerator(IEnumerator inner, ReaderWriterLock readerLock)
		{
			this.inner = inner;
			this.readerLock = readerLock;
		}

		public object Current
		{
			get { return inner.Current; }
		}

		public bool MoveNext()
		{
			return inner.MoveNext();
		}

		public void Reset()
		{
			inner.Reset();
		}

		public void Dispose()
		{
			if (readerLock == null)
				return;
			readerLock.ReleaseReaderLock();
			readerLock = null;
		}
	}
}
