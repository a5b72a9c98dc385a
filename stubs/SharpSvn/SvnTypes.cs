// Stand-in for SharpSvn's argument, event, result, status and exception types that the program's SVN
// client names; the error codes are Subversion's own numbers, as svn prints them (E155011 ...).
using System;
using System.ComponentModel;
using System.Net;
using SharpSvn.Security;

namespace SharpSvn
{
    public enum SvnDepth
    {
        Unknown = -2,
        Empty = 0,
        Files = 1,
        Children = 2,
        Infinity = 3
    }

    public enum SvnStatus
    {
        None,
        NotVersioned,
        Normal,
        Added,
        Missing,
        Deleted,
        Modified,
        Conflicted,
        Ignored
    }

    public enum SvnAccept
    {
        Postpone,
        Base,
        Working,
        Merged = Working,
        MineConflict,
        TheirsConflict,
        MineFull,
        TheirsFull
    }

    public enum SvnErrorCode
    {
        SVN_NO_ERROR = 0,
        SVN_ERR_WC_LOCKED = 155004,
        SVN_ERR_WC_NOT_DIRECTORY = 155007,
        SVN_ERR_WC_NOT_UP_TO_DATE = 155011,
        SVN_ERR_RA_NOT_AUTHORIZED = 170001,
        SVN_ERR_RA_SERRF_SSL_CERT_UNTRUSTED = 230001,
        SVN_ERR_AUTHN_FAILED = 215004,
        SVN_ERR_FS_TXN_OUT_OF_DATE = 160028,
        SVN_ERR_NODE_UNKNOWN_KIND = 145000,
        SVN_ERR_CANCELLED = 200015
    }

    public class SvnCommitArgs
    {
        public string LogMessage { get; set; }
    }

    public class SvnStatusArgs
    {
        public SvnDepth Depth { get; set; } = SvnDepth.Infinity;
    }

    public class SvnStatusEventArgs : EventArgs
    {
        public SvnStatusEventArgs(string path, SvnStatus localContentStatus)
        {
            Path = path;
            LocalContentStatus = localContentStatus;
        }

        public string Path { get; }

        public SvnStatus LocalContentStatus { get; }
    }

    public class SvnUpdateResult
    {
        public SvnUpdateResult(long revision)
        {
            Revision = revision;
        }

        public long Revision { get; }
    }

    public class SvnCommittingEventArgs : CancelEventArgs
    {
        public string LogMessage { get; set; }
    }

    public class SvnConflictEventArgs : EventArgs
    {
        public SvnConflictEventArgs(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public SvnAccept Choice { get; set; }
    }

    public class SvnException : Exception
    {
        public SvnException(SvnErrorCode code, string message) : base(message)
        {
            SvnErrorCode = code;
        }

        public SvnErrorCode SvnErrorCode { get; }

        /// <summary>The exception of the error's kind, as the library throws it.</summary>
        public static SvnException Create(SvnErrorCode code, string message)
        {
            switch (code)
            {
                case SvnErrorCode.SVN_ERR_WC_LOCKED:
                    return new SvnWorkingCopyLockException(code, message);
                case SvnErrorCode.SVN_ERR_WC_NOT_UP_TO_DATE:
                case SvnErrorCode.SVN_ERR_FS_TXN_OUT_OF_DATE:
                    return new SvnWorkingCopyException(SvnErrorCode.SVN_ERR_WC_NOT_UP_TO_DATE, message);
                case SvnErrorCode.SVN_ERR_WC_NOT_DIRECTORY:
                    return new SvnInvalidNodeKindException(code, message);
                case SvnErrorCode.SVN_ERR_RA_NOT_AUTHORIZED:
                case SvnErrorCode.SVN_ERR_AUTHN_FAILED:
                    return new SvnAuthorizationException(code, message);
                case SvnErrorCode.SVN_ERR_CANCELLED:
                    return new SvnOperationCompletedException(code, message);
                default:
                    return new SvnException(code, message);
            }
        }
    }

    public class SvnWorkingCopyException : SvnException
    {
        public SvnWorkingCopyException(SvnErrorCode code, string message) : base(code, message) { }
    }

    public class SvnWorkingCopyLockException : SvnWorkingCopyException
    {
        public SvnWorkingCopyLockException(SvnErrorCode code, string message) : base(code, message) { }
    }

    public class SvnInvalidNodeKindException : SvnException
    {
        public SvnInvalidNodeKindException(SvnErrorCode code, string message) : base(code, message) { }
    }

    public class SvnAuthorizationException : SvnException
    {
        public SvnAuthorizationException(SvnErrorCode code, string message) : base(code, message) { }
    }

    public class SvnOperationCompletedException : SvnException
    {
        public SvnOperationCompletedException(SvnErrorCode code, string message) : base(code, message) { }
    }

    public class SvnAuthentication
    {
        public event EventHandler<SvnSslServerTrustEventArgs> SslServerTrustHandlers;

        public event EventHandler<SvnUserNamePasswordEventArgs> UserNamePasswordHandlers;

        public ICredentials DefaultCredentials { get; set; }

        internal void RaiseSslServerTrust(object sender, SvnSslServerTrustEventArgs e) => SslServerTrustHandlers?.Invoke(sender, e);

        internal void RaiseUserNamePassword(object sender, SvnUserNamePasswordEventArgs e) => UserNamePasswordHandlers?.Invoke(sender, e);
    }
}

namespace SharpSvn.Security
{
    [Flags]
    public enum SvnCertificateTrustFailures
    {
        None = 0,
        CertificateNotValidYet = 1,
        CertificateExpired = 2,
        CommonNameMismatch = 4,
        UnknownCertificateAuthority = 8,
        UnknownSslProviderFailure = 0x40000000
    }

    public class SvnSslServerTrustEventArgs : EventArgs
    {
        public SvnSslServerTrustEventArgs(string commonName, SvnCertificateTrustFailures failures, string fingerprint)
        {
            CommonName = commonName;
            Failures = failures;
            Fingerprint = fingerprint;
        }

        public string CommonName { get; }

        public SvnCertificateTrustFailures Failures { get; }

        public string Fingerprint { get; }

        public SvnCertificateTrustFailures AcceptedFailures { get; set; }

        public bool Save { get; set; }
    }

    public class SvnUserNamePasswordEventArgs : CancelEventArgs
    {
        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
