/*
 * Fixed-size ring of object slots used as a blocking queue: BufferWrite waits for a free slot and
 * BufferRead for a filled one, while a one-count semaphore guards each slot access and index step,
 * so items come out in write order.
 */
using System.Threading;

namespace Obbetro {
	public class Cirbuffer
	{
		#region PrivateVariables
		private readonly object[] _buffobjects;
		private readonly int _buffsize;
		private readonly Semaphore _semlock, _readslotsem, _writeslotsem;
		private int _writeIndex, _readIndex;
		#endregion

		#region Constructor
		public Cirbuffer(int size)
		{
			_buffsize = size;
			_semlock = new Semaphore(1, 1);
			// Counts free slots, starting full; BufferRead releases one after each read.
			_writeslotsem = new Semaphore(_buffsize, _buffsize);
			// Counts filled slots, starting at zero, so a read blocks until a write.
			_readslotsem = new Semaphore(0, _buffsize);
			_buffobjects = new object[_buffsize];
			_writeIndex = 0;
			_readIndex = 0;
		}
		#endregion

		#region Index manager methods.
		private void IncrementWriteIndex()
		{
			if(_buffsize > 0)
			{
				// Wraps to the start: with size 4, index 3 becomes 0.
				_writeIndex = (++_writeIndex) % _buffsize;
			}
		}

		private void IncrementReadIndex()
		{
			if(_buffsize > 0)
			{
				_readIndex = (++_readIndex) % _buffsize;
			}
		}

		#endregion

		#region Public methods

		public void BufferWrite(object data)
		{
			_writeslotsem.WaitOne();
			_semlock.WaitOne();
			_buffobjects[_writeIndex] = data;
			 IncrementWriteIndex();
			_semlock.Release();
			_readslotsem.Release();
		}
	    
	    public object BufferRead()
	    {
	        _readslotsem.WaitOne();
	        _semlock.WaitOne();
	        object data = _buffobjects[_readIndex];
	        IncrementReadIndex();
	        _semlock.Release();
	        _writeslotsem.Release();
	        return data;
	    }

		

		#endregion
	}
}
