using System;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Delegate type for performing encryption/decryption operations.
    /// </summary>
    /// <param name="encrypt">If set to <c>true</c> then the
    /// operation should be encryption, otherwise it should be
    /// decryption.</param>
    /// <param name="data">Data to be encrypted/decrypted.</param>
    /// <returns>The encrypted/decrypted data.</returns>
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
