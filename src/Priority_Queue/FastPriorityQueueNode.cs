using Priority_Queue;

namespace Priority_Queue
{
	/// <summary>
	/// The base class of objects that can be stored in FastPriorityQueue.
	/// </summary>
	public class FastPriorityQueueNode
	{
		/// <summary>
		/// The Priority to insert this node at.
		/// </summary>
		public float Priority { get; protected internal set; }
		
		/// <summary>
		/// Represents the current position in the queue
		/// </summary>
		public int QueueIndex { get; internal set; }
	}
}
