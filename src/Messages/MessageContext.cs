/*
 * Holds a message that is also a container of child messages, forming a tree whose root lives in
 * MessagePool. Children are created lazily, and AllChildren walks the whole subtree depth-first.
 * The count properties recount the subtree only when MessagePool's change counter has moved since
 * the last count. Every count query also makes this context MessagePool's current context, so
 * reading counts changes where later submissions land. RemoveEmptyMessageContexts prunes nested
 * contexts that ended up with no children.
 */
#region Using directives
using System;
using System.Collections.Generic;
#endregion

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages
{
	public class MessageContext : RawMessage, IMessageContext
	{
		#region Public API
		/// <summary>
		/// Created on first access, so callers never see a null list.
		/// </summary>
		public IList<IRawMessage> Children
		{
			get
			{
				if (_children == null)
				{
					_children = new List<IRawMessage>();
				}
				return _children;
			}
		}
		public IEnumerable<IRawMessage> AllChildren
		{
			get
			{
				return new MessageContextIterator(this);
			}
		}
		/// <summary>
		/// Defaults to true and is only read by the parent's RemoveEmptyMessageContexts.
		/// </summary>
		public bool RemoveIfEmpty
		{
			get
			{
				return _removeIfEmpty;
			}
			set
			{
				_removeIfEmpty = value;
			}
		}
		/// <summary>
		/// Yields descendants in pre-order: each child comes before its own subtree, and that
		/// subtree is walked by a nested iterator taken from the child's AllChildren. For children
		/// A (a context holding X and Y) followed by B, the order is A, X, Y, B. The context that
		/// created the iterator is not yielded.
		/// </summary>
		public class MessageContextIterator : IEnumerator<IRawMessage>, IEnumerable<IRawMessage>
		{
			public MessageContextIterator(IMessageContext parent)
			{
				_childrenEnumerator = parent.Children.GetEnumerator();

				Reset();
			}

			#region IEnumerator<IRawMessage> Members
			public IRawMessage Current
			{
				get
				{
					return _current;
				}
			}

			#endregion

			#region IEnumerator Members
			object System.Collections.IEnumerator.Current
			{
				get
				{
					return _current;
				}
			}
			/// <summary>
			/// A pending nested enumerator is drained first. When it runs out, the next direct
			/// child is taken, and if that child is a context, its subtree enumerator is set up so
			/// the following calls return its contents.
			/// </summary>
			public bool MoveNext()
			{
				if (_grandChildrenEnumerator != null)
				{
					if (_grandChildrenEnumerator.MoveNext())
					{
						_current = _grandChildrenEnumerator.Current;
						return true;
					}
					else
					{
						_grandChildrenEnumerator = null;
					}
				}

				if (_childrenEnumerator.MoveNext())
				{
					if (_childrenEnumerator.Current is IMessageContext)
					{
						_grandChildrenEnumerator = (_childrenEnumerator.Current as IMessageContext).AllChildren.GetEnumerator();
					}

					_current = _childrenEnumerator.Current;
					return true;
				}

				_current = null;
				return false;
			}

			public void Reset()
			{
				_childrenEnumerator.Reset();
				_grandChildrenEnumerator = null;
			}
			#endregion

			#region IEnumerable Members

			/// <summary>
			/// Resets and returns the same instance, so only one enumeration per iterator can be in
			/// progress at a time.
			/// </summary>
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				Reset();
				return this;
			}

			#endregion

			#region IEnumerable<IRawMessage> Members

			public IEnumerator<IRawMessage> GetEnumerator()
			{
				Reset();
				return this;
			}

			#endregion

			#region IDisposable Members

			public void Dispose()
			{
			}

			#endregion

			#region Private data
			private IEnumerator<IRawMessage> _childrenEnumerator;
			private IEnumerator<IRawMessage> _grandChildrenEnumerator;
			private IRawMessage _current;
			#endregion
		}
		/// <summary>
		/// Zeroing the cached stamp forces a full recount unless MessagePool's counter is itself
		/// zero. The result includes this context itself, so a context holding three plain messages
		/// reports 4.
		/// </summary>
		public int NumOfMessages
		{
			get
			{
				_lastNumOfWarningsAndErrors = 0;
				InternalUpdate();
				return _numOfMessages;
			}
		}
		public int NumOfWarnings
		{
			get
			{
				InternalUpdate();
				return _numOfWarnings;
			}
		}
		public int NumOfErrors
		{
			get
			{
				InternalUpdate();
				return _numOfErrors;
			}
		}
		/// <summary>
		/// Errors cover the SystemError, SevereError and Error severities.
		/// </summary>
		public bool AnyError
		{
			get
			{
				InternalUpdate();
				if (_numOfErrors > 0)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Also true when there are errors but no warnings.
		/// </summary>
		public bool AnyWarning
		{
			get
			{
				InternalUpdate();
				if (_numOfWarnings > 0 || _numOfErrors > 0)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Makes this context current again, so the next MessagePool.Submit nests under it.
		/// </summary>
		public IMessageContext Continue()
		{
			MessagePool.CurrentContext = this;
			return this;
		}
		public new IMessageContext Submit()
		{
			base.Submit();
			return this;
		}
		/// <summary>
		/// Walks backwards so that RemoveAt does not shift entries not yet visited. Nested contexts
		/// are pruned first, so a context whose only children were empty contexts can itself become
		/// empty and be removed. Plain messages are always kept.
		/// </summary>
		public void RemoveEmptyMessageContexts()
		{
			for (int i = Children.Count; --i >= 0; )
			{
				IRawMessage message = Children[i];
				if (message is IMessageContext)
				{
					IMessageContext msgContext = Children[i] as IMessageContext;
					msgContext.RemoveEmptyMessageContexts();
					if (msgContext.RemoveIfEmpty && msgContext.Children.Count == 0)
					{
						Children.RemoveAt(i);
					}
				}
			}
		}
		#endregion

		#region Private data
		/// <summary>
		/// Snapshot of MessagePool.NumOfWarningsAndErrors taken at the last count; when the two are
		/// equal, the cached counts are reused.
		/// </summary>
		private ulong _lastNumOfWarningsAndErrors = 0;
		private IList<IRawMessage> _children;
		private int _numOfMessages;
		private int _numOfWarnings;
		private int _numOfErrors;
		private bool _removeIfEmpty = true;
		#endregion

		#region Private implementation
		private void InternalUpdate()
		{
			MessagePool.CurrentContext = this;

			if (_lastNumOfWarningsAndErrors == MessagePool.NumOfWarningsAndErrors)
			{
				return;
			}
			_lastNumOfWarningsAndErrors = MessagePool.NumOfWarningsAndErrors;

			_numOfMessages = 0;
			_numOfWarnings = 0;
			_numOfErrors = 0;
			InternalCountMessages(this);
		}
		/// <summary>
		/// Counts the message itself, then recurses into its children if it is a context.
		/// </summary>
		private void InternalCountMessages(IRawMessage message)
		{
			_numOfMessages++;

			switch (message.Severity)
			{
				case Severity.SystemError:
				case Severity.SevereError:
				case Severity.Error:
					_numOfErrors++;
					break;
				case Severity.Warning:
					_numOfWarnings++;
					break;
			}

			if (message is IMessageContext)
			{
				foreach (IRawMessage itemIter in (message as MessageContext).Children)
				{
					InternalCountMessages(itemIter);
				}
			}
		}
		#endregion

		protected MessageContext()
		{
		}
		protected MessageContext(Severity severity)
			: base(severity)
		{
		}
	}
}
