using System;
using BestHTTP;
using Thrift.Protocol;

namespace MTGPQ.Service
{
	// Writes each backend request and its answer, numbered so that an answer can be matched to its request.
	public class BackendLogger
	{
		private readonly Action<string> m_pWriter;
		private int m_iLastRequestId;

		// A null writer writes to the engine's log.
		public BackendLogger(Action<string> pWriter)
		{
			m_pWriter = pWriter ?? UnityEngine.Debug.Log;
		}

		public int LogRequest(HTTPMethods eMethod, string sUri)
		{
			int iRequestId = ++m_iLastRequestId;
			m_pWriter(string.Format("[Backend] #{0} >> {1} {2}", iRequestId, eMethod.ToString().ToUpper(), sUri));
			return iRequestId;
		}

		public int LogRequest(HTTPMethods eMethod, string sUri, TBase pRequestData)
		{
			int iRequestId = ++m_iLastRequestId;
			m_pWriter(string.Format("[Backend] #{0} >> {1} {2} {3}", iRequestId, eMethod.ToString().ToUpper(), sUri, pRequestData));
			return iRequestId;
		}

		public void LogResponse(int iRequestId, HTTPMethods eMethod, string sUri, TimeSpan pElapsed)
		{
			m_pWriter(string.Format("[Backend] #{0} << {1} {2} ({3:0} ms)", iRequestId, eMethod.ToString().ToUpper(), sUri, pElapsed.TotalMilliseconds));
		}

		public void LogResponse<T>(int iRequestId, HTTPMethods eMethod, string sUri, T pPayload, TimeSpan pElapsed)
		{
			m_pWriter(string.Format("[Backend] #{0} << {1} {2} ({3:0} ms) {4}", iRequestId, eMethod.ToString().ToUpper(), sUri, pElapsed.TotalMilliseconds, pPayload));
		}
	}
}
