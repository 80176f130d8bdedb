/*
 * A last-in, first-out stack of objects kept as a singly linked chain. Push puts a new Node in
 * front of the current top, and Pop unlinks the top and returns its value, so both run in constant
 * time. A separate counter tracks the size, while emptiness is read from whether a top node
 * exists.
 */
using System;

namespace WebConsole.Common.Util
{
    /// <summary>
    /// 栈，用于处理历史记录中的前进和后退
    /// </summary>
    public class CommonStack
    {
        /// <summary>
        /// The number of items in the stack. 
        /// </summary>
        private int count = 0;

        /// <summary>
        /// The first node in the stack.
        /// </summary>
        private Node first;

        /// <summary>
        /// Gets a value indicating wthether the stack is empty or not.
        /// </summary>
        public bool Empty
        {
            get { return this.first == null; }
        }

        /// <summary>
        /// Gets the current number of items in the stack.
        /// </summary>
        public int Count
        {
            get { return count; }
        }

        /// <summary>
        /// Returns the top item on the stack.  The item is
        /// removed from the stack.
        /// </summary>
        /// <returns></returns>
        public object Pop()
        {
            if (this.Empty)
            {
                // Popping an empty stack throws rather than returning null, so callers check Empty
                // first. A pushed null is a valid value and is returned normally.
                throw new InvalidOperationException("Can not pop from an empty stack;");
            }

            // The value is read before the top moves, because the old node is dropped by the next
            // step.
            object val = this.first.Value;
            this.first = this.first.Next;
            count--;

            return val;
        }

        /// <summary>
        /// Push an item onto the stack.
        /// </summary>
        /// <param name="o"></param>
        public void Push(object o)
        {
            // The new node links to the old top. Pushing A and then B gives B -> A, and Pop then
            // returns B.
            this.first = new Node(o, this.first);
            count++;
        }
    }
    /// <summary>
    /// A link in the chain. It is visible only within this assembly, since it has no access
    /// modifier.
    /// </summary>
    class Node
    {
        /// <summary>
        /// The next node in the stack.
        /// </summary>
        public Node Next;

        /// <summary>
        /// The value of the this node.
        /// </summary>
        public object Value;

        public Node(object value)
            : this(value, null)
        {
        }

        public Node(object value, Node next)
        {
            this.Next = next;
            this.Value = value;
        }
    }

}
