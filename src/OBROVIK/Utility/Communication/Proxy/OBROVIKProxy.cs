/*
 * Implements IWebProxy by sending every destination through one fixed proxy address and never
 * bypassing any host. Two instances are equal when their address, user name and password all
 * match.
 */
using System;
using System.Net;

namespace OBROVIK.Utility.Communication.Proxy
{
	public class OBROVIKProxy : IWebProxy
	{
		private Uri address;
		private ICredentials credentials;
		private string userName;
		private string password;

		public OBROVIKProxy(Uri proxyUri, string username, string password)
		{
			address = proxyUri;
			userName = username;
			this.password = password;
		}

		
		public ICredentials Credentials
		{
			get { return credentials; }
			set
			{
				if (credentials != value)
					credentials = value;
			}
		}

		public Uri GetProxy(Uri destination)
		{
			return address;
		}

		public bool IsBypassed(Uri host)
		{
			return false;
		}
		public override bool Equals(object obj)
		{
			if (obj == null) return false;

			if (!(obj is OBROVIKProxy))
				return false;

			OBROVIKProxy other = (OBROVIKProxy)obj;

			// Compares AbsoluteUri strings, so two Uri objects built from equivalent text count as
			// the same address, and the Credentials property plays no part.
			return (other.address.AbsoluteUri == this.address.AbsoluteUri &&
				   other.userName == this.userName &&
				   other.password == this.password);
		}
	}
}
