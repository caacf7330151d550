using System;
using System.Text;
using System.Runtime.Serialization;

namespace BitMeter2
{
	/// <summary>
	/// Serialized through GetObjectData and the matching constructor, so the stored key names must
	/// stay the same on both sides.
	/// </summary>
	[Serializable()]
	public class DataBuffer: ISerializable
	{
		public string id = "";

		//--------------------------------------------------
        public delegate void ClearedHandler();
        /// <summary>
        /// Raised only by Clear, including when WindOn steps by at least the buffer size.
        /// </summary>
        public event ClearedHandler Cleared;

		//--------------------------------------------------
		// Deserialization constructor
		public DataBuffer( SerializationInfo info, StreamingContext context )
		{
			// These keys must match those written in GetObjectData. reCalcMax is not stored, so a
			// restored buffer starts with it false.
			bufferSize		= (long)info.GetValue( "bufferSize", typeof( long ));
			bufferPointer	= (long)info.GetValue( "bufferPointer", typeof( long ));
			buffer 			= (long[])info.GetValue( "buffer", typeof( System.Array )); 

			maxValue = (long)info.GetValue( "maxValue", typeof( long ));
			maxValueRange = (long)info.GetValue( "maxValueRange", typeof( long ));
		}

		//--------------------------------------------------
		// Default constructor
		public DataBuffer()
			:this(100)
		{}

		//--------------------------------------------------
		//Transform DataBuffer - create a new DataBuffer with a new scrolling length from another
		public static DataBuffer transformBuffer( DataBuffer originalBuffer, int scrollInterval )
		{
			DataBuffer tBuffer = null;

			if( originalBuffer != null ) {
				// The result keeps the original length. Each slot holds the sum of scrollInterval
				// consecutive original slots.
				long tSize = originalBuffer.bufferSize;
				tBuffer = new DataBuffer( tSize );

				long tAccum = 0;
				
				bool firstIteration = true;
				// Walks from the oldest offset (size - 1) to the newest (0), so older groups are
				// written first. With size 6 and interval 3, offsets 5, 4 and 3 are summed into
				// one slot and offsets 2, 1 and 0 into the next.
				long originalBufferIndex = tSize - 1;
				long count = 0;
				while( originalBufferIndex >= 0 ) {

					firstIteration = false;
					tAccum += originalBuffer[originalBufferIndex];

					// A trailing group shorter than scrollInterval is never written. With size 7
					// and interval 3, offset 0 is left out.
					if(( count + 1 ) % scrollInterval == 0) {
						// move to next position if not first iteration
						if( !firstIteration ) {
							tBuffer.next();
						}

						// update with the accumulated value
						tBuffer.update( tAccum );
						tAccum = 0;
					}

					originalBufferIndex--;
					count++;
				}
			}

			return tBuffer;
		}


		//--------------------------------------------------
		/// <summary>
		/// Constructor - specify buffer length to wrap around
		/// </summary>
		///
		public DataBuffer( long size ) {

			// A positive size is required. The wrap-around arithmetic in next, previous and the
			// indexer assumes at least one slot.
			if( size <= 0 ) {
				throw new Exception( "Invalid buffer size: " + size );
			}

			// create buffer
			buffer = new long[size];

			// set the index to the buffer to its inital position
			bufferPointer = 0;
			bufferSize    = size;
			maxValueRange = 0;
		}

		//--------------------------------------------------
		/// <summary>
		/// MaxValue range sets the long tail end of max value history. This
		/// allows the system to self check when updated.
		/// </summary>
		/// <param name="value"></param>
		public long MaxValueRange {
			get { return maxValueRange; }
			set { 
				// Changing the range only flags a rescan. The new maximum is computed on the next
				// update, add or step.
				reCalcMax |= ( maxValueRange != value );
				maxValueRange = value; 
			}
		}

		//--------------------------------------------------
		public void add( long val ) {
			// The value is stored before advancing, and next then zeroes the new current slot.
			update( val );
			next();
		}

		//--------------------------------------------------
		/// <summary>
		/// Update value to the current position in the buffer
		///
		/// Side-effect - Update maximum value, recalc if old max wrote over.
		/// </summary>
		/// <param name="val"></param>
		public void update( long val ) {
			buffer[bufferPointer] = val;
			checkForNewMax();
		}

		//--------------------------------------------------
		public void incrementCurrent(long val) {
			buffer[bufferPointer] += val;
			checkForNewMax();
		}
		
		//--------------------------------------------------
		private void checkForNewMax() {
			if( !reCalcMax ) {
				// Here the maximum can only rise. A drop is handled by the rescan path, which next
				// and previous trigger when the departing peak value leaves the range.
				if( buffer[bufferPointer] > maxValue ) {
					maxValue = buffer[bufferPointer];
				}
			} else {
				// Check again
				maxValue = scanForMaxValue( MaxValueRange );
			}
		}
			
		/// <summary>
		/// Move to the next position in the buffer, wrap around when
		/// reaching the end. Wrap around generates an value update for
		/// maximum value in buffer.
		/// </summary>
		public void next() {

			if( bufferPointer < ( bufferSize - 1 )) {
				bufferPointer++;
			} else {
				bufferPointer = 0;
			}

			// index is always dependent on current.. move back MaxValue Range
			long index = bufferPointer - MaxValueRange;
			if( index < 0 ) {
				index += bufferSize;
			}
  
			// Only a positive peak forces a rescan. Ties with the current maximum also trigger it.
			reCalcMax |= ( buffer[index] == maxValue && maxValue > 0);

			// start from a clean slate
			update( 0 );

		}
		
		/// <summary>
		/// Move to the previous position in the buffer, wrap around when reaching
		/// beginning of the buffer.
		/// </summary>
		public void previous()
		{
			if( bufferPointer == 0 ) {
				bufferPointer = bufferSize-1;
			} else {
				bufferPointer--;
			}
			
			// the slot stepped back from leaves the range
			long index = bufferPointer + 1;
			if( index >= bufferSize ) {
				index -= bufferSize;
			}

			// The slot it lands on is zeroed, so its earlier value is lost: either slot holding
			// the peak forces a rescan.
			reCalcMax |= (( buffer[index] == maxValue || buffer[bufferPointer] == maxValue ) && maxValue > 0);

			// start from a clean slate
			update( 0 );
		}
		
		//--------------------------------------------------
		// Scan for the new Max value
		private long scanForMaxValue( long maxRange ) {
			long scanMax = 0;
			
			// Covers offsets 0 to maxRange - 1 from the current position. A range of 0 gives a
			// maximum of 0.
			for( int i = 0; i < maxRange; i++ ) {
				if( this[i] > scanMax ) {
					scanMax = this[i];
				}
			}
			// Clearing the flag here ends the rescan that next, previous or the MaxValueRange
			// setter requested.
			reCalcMax = false;
			return scanMax;
		}

		//--------------------------------------------------
		// check the entire buffer
		private long scanForMaxValue() {
			return scanForMaxValue(buffer.Length-1);
		}

		/// <summary>
		/// Get the size of the buffer.
		/// </summary>
		public long size {
			get {
				return bufferSize;
			}
		}

		/// <summary>
		/// Get the maximum value in the buffer.
		/// </summary>
		public long MaxValue {
			get {
				return maxValue;
			}
		}

		//--------------------------------------------------
		public void WindOn(long count) {

			// short-circuit (clear buffer) if wind-on or wind-back
			// size covers the entire size of the buffer.
			if( Math.Abs( count ) >= size ) {
				// Stepping across the whole length would zero every slot anyway. Clear does this
				// at once and also raises Cleared.
				Clear();
				return;
			}

			if( count > 0 ) {
				for( int i = 0; i < count; i++) {
					next();
				}				
			} else {
				// count is negative
				for( long i = Math.Abs( count ); i > 0; i-- ) {
					previous();
				}				
			}

		}

		//--------------------------------------------------
		public void WindOn(long count, long amount ) {
			
			// A count larger than the buffer is limited to size steps, in its own direction.
			if( Math.Abs( count ) > size ) {
				// short circuit
				WindOn(Math.Sign( count ) * size, amount );
				return;
			}
			
			if( count > 0 ) {
				for( int i = 0; i < count; i++) {
					// The amount is added to the current slot before moving on, so each step's
					// slot receives it.
					incrementCurrent( amount );
					next();
				}				
			} else {
				// count is negative
				WindOn(count);
			}
		}

		//--------------------------------------------------
		/// <summary>
		/// Clear out the buffer - return to blank slate.
		/// </summary>
		public void Clear() {
			//zero out buffer
			System.Array.Clear( buffer, 0, buffer.Length);

			// reset the buffer index to zero
			bufferPointer = 0;

			// reset max
			maxValue = 0;

			// raise event - notify any observers that we've been cleared
			OnClear( );
		}

		//--------------------------------------------------
		/// <summary>
		/// Notify any clients that we've cleared our buffer.
		/// </summary>
		private void OnClear( ) {
            if (Cleared != null) {
                Cleared();
            }
		}
		
		//--------------------------------------------------
		/// <summary>
		/// Get the total for the current buffer from startIndex to endIndex
		/// </summary>
		/// <param name="startIndex"></param>
		/// <param name="endIndex"></param>
		/// <returns></returns>
		public long getTotalForSpan( long startIndex, long endIndex ) {
			
			long accumulator = 0;
			
			// Both ends are offsets back from the current position and are inclusive. If start is
			// greater than end, the result is 0.
			if( startIndex <= endIndex ) {
				for(long i = startIndex; i <= endIndex; i++ ) {
					accumulator += this[i];
				}
			}
			
			return accumulator;
		}

		//--------------------------------------------------
		/// <summary>
		/// Get the total for the current buffer from the 0 to endIndex.
		/// </summary>
		/// <param name="endIndex"></param>
		/// <returns></returns>
		public long getTotalForSpan( long endIndex ) {
			return getTotalForSpan( 0, endIndex);
		}
		
		//--------------------------------------------------
		/// <summary>
		/// Get the value of the buffer from the index specified as offset
		/// from the current buffer position.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public long this[ long index] {
			get {
				
				// An offset outside 0 to size - 1 throws.
				if( index > ( bufferSize - 1 ) || index < 0 ) {
					throw new Exception( "Invalid index value: " 
						                  + index 
						                  + ", max is " 
						                  + ( bufferSize - 1 ));
				}
				
				// Offset 0 is the current slot and larger offsets go further back in time. With
				// size 10 and pointer 2, offset 5 reads buffer[7].
				if(( bufferPointer - index ) < 0 ) {
					// wrap around 
					return buffer[(bufferPointer - index) + bufferSize];
				} else {
					return buffer[bufferPointer - index];
				}
			}
		}
		
		//--------------------------------------------------
		public override string ToString() {

			StringBuilder builder = new StringBuilder();

			builder.Append("[");
			// Listed from the newest slot to the oldest.
			for( int i = 0; i < size; i++ ) {
				builder.Append( this[i] + "," );
			}
			builder.Append("]");

			return builder.ToString();
		}
		
		//--------------------------------------------------
		/// <summary>
		/// Serialization
		///
		/// Add all members that need to be serialized..
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public void GetObjectData( SerializationInfo info, StreamingContext context ) 
		{
				info.AddValue("buffer", buffer);
				info.AddValue("bufferSize", bufferSize );
				info.AddValue("bufferPointer", bufferPointer );
				info.AddValue("maxValue", maxValue );
				info.AddValue("maxValueRange", maxValueRange );
		}
		
		//--------------------------------------------------
		public long[]	buffer;           // buffer array

		public long		bufferSize;		 // size of the actual buffer
		public long		bufferPointer;	 // position in buffer

		public long		maxValue;		 // max value in buffer

		private bool	reCalcMax;       // flag - do we need to recalc the Max value ?
		public 	long	maxValueRange;


	}
}
