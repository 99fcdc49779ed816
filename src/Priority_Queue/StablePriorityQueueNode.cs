using Priority_Queue;

namespace Priority_Queue
{
	/// <summary>
	/// Adds insertion order, so equal priorities can keep first-in, first-out order.
	/// </summary>
	public class StablePriorityQueueNode : FastPriorityQueueNode
	{
		/// <summary>
		/// Represents the order the node was inserted in
		/// </summary>
		public long InsertionIndex { get; internal set; }
	}
}
