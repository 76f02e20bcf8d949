/*
 * Sequential-layout value type holding a signature's certificate details and tri-state checks.
 * getCertificateInfo and startSigningProcess fill it and return it boxed as ValueType.
 */
using System;
using System.Runtime.InteropServices;

namespace variant_interface
{
	[StructLayout(LayoutKind.Sequential)]
	public struct CertificateInfoLocalManagedCopy
	{
		public string signer;
		public string subjectName;
		public string simpleSubjectName;
		public string issuer;
		public string serialNumber;
		public string version;
		public string publicKey;
		public string thumbprint;
		public DateTime validFrom;
		public DateTime validTo;
		public DateTime signTime;
		public TRI_BOOL valid;
		public TRI_BOOL expired;
		public TRI_BOOL revoked;
		public TRI_BOOL selfSigned;
		public int signatureStatus;
		public int result;
		/// <summary>
		/// Set to true by setMouse when a signature carries no certificate, and set to false by
		/// setCertificate.
		/// </summary>
		public bool isMouse;
	}
}
