/*
 * Disposable setters for user targeting values: age, emails, gender, language, several kinds of
 * user IDs and free key and value pairs.
 */
using System;
using Mycom.Target.Unity.Ads;

// ReSharper disable CheckNamespace

namespace Mycom.Target.Unity.Internal.Interfaces
// ReSharper restore CheckNamespace
{
    internal interface ICustomParamsProxy : IDisposable
    {
        /// <summary>
        /// Age is nullable, so callers can pass null as well as a number.
        /// </summary>
        void SetAge(uint? value);
        void SetEmails(string[] value);
        void SetGender(GenderEnum value);
        void SetLang(string value);
        void SetIcqIds(uint[] value);
        void SetMrgsAppId(string value);
        void SetMrgsId(string value);
        void SetMrgsUserId(string value);
        void SetOkIds(string[] value);
        void SetVkIds(string[] value);
        /// <summary>
        /// Takes any key and value beyond the fixed setters above.
        /// </summary>
        void SetCustomParam(string key, string value);
    }
}
