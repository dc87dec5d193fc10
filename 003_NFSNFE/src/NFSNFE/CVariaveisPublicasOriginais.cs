/*
 * Static holders for a certificate validation callback, the Expect100Continue flag, the service
 * point idle time and count, and a default web proxy. Their types match the System.Net global
 * settings of the same names. The code shown only stores and returns these values and never
 * applies them. Instances carry no state, so a value written through any path is seen everywhere
 * in the application domain.
 */
using System;
using System.Net;
using System.Net.Security;

namespace NFSNFE
{
	internal class CVariaveisPublicasOriginais : IDisposable
	{
		/// <summary>
		/// Static, so this value is shared by all instances; it stays null until its setter runs.
		/// </summary>
		private static RemoteCertificateValidationCallback m_RemoteCertificateValidationCallback;

		private static bool m_Expect100Continue;

		private static int m_MaxServicePointIdleTime;

		private static int m_MaxServicePoints;

		private static IWebProxy m_DefaultWebProxy;

		public CVariaveisPublicasOriginais()
		{
		}

		public static RemoteCertificateValidationCallback RemoteCertificateValidationCallback
		{
			get
			{
				return CVariaveisPublicasOriginais.m_RemoteCertificateValidationCallback;
			}
			set
			{
				CVariaveisPublicasOriginais.m_RemoteCertificateValidationCallback = value;
			}
		}

		public static bool Expect100Continue
		{
			get
			{
				return CVariaveisPublicasOriginais.m_Expect100Continue;
			}
			set
			{
				CVariaveisPublicasOriginais.m_Expect100Continue = value;
			}
		}

		public static int MaxServicePointIdleTime
		{
			get
			{
				return CVariaveisPublicasOriginais.m_MaxServicePointIdleTime;
			}
			set
			{
				CVariaveisPublicasOriginais.m_MaxServicePointIdleTime = value;
			}
		}

		public static int MaxServicePoints
		{
			get
			{
				return CVariaveisPublicasOriginais.m_MaxServicePoints;
			}
			set
			{
				CVariaveisPublicasOriginais.m_MaxServicePoints = value;
			}
		}

		public static IWebProxy DefaultWebProxy
		{
			get
			{
				return CVariaveisPublicasOriginais.m_DefaultWebProxy;
			}
			set
			{
				CVariaveisPublicasOriginais.m_DefaultWebProxy = value;
			}
		}

		/// <summary>
		/// Empty because the class owns no resources; Dispose exists only to satisfy IDisposable.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
