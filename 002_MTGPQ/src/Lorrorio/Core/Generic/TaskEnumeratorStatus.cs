namespace Lorrorio.Core.Generic
{
	public class TaskEnumeratorStatus<T>
	{
		private TaskEnumeratorStatus (bool bIsActive, T pData, string sError)
		{
			IsActive = bIsActive;
			Data = pData;
			Error = sError;
		}

		public static TaskEnumeratorStatus<T> Active {
			get { return new TaskEnumeratorStatus<T>(true, default(T), null); }
		}

		public bool IsActive { get; private set; }

		public T Data { get; private set; }

		public string Error { get; private set; }

		public static TaskEnumeratorStatus<T> CreateSuccess (T pData)
		{
			return new TaskEnumeratorStatus<T>(false, pData, null);
		}

		public static TaskEnumeratorStatus<T> CreateError (string sError)
		{
			return new TaskEnumeratorStatus<T>(false, default(T), sError);
		}
	}
}
