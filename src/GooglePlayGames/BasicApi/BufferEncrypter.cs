namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// A callback for encrypting/decrypting arbitrary data buffers.
    /// </summary>
    /// <remarks>
    /// This delegate will be called by Google Play Games to ask the game to encrypt or decrypt
    /// data buffers and the like. The game may encrypt or decrypt data as it sees fit. To register a
    /// buffer encrypter, call
    /// <code>PlayGamesClientConfiguration.Builder.WithBufferEncrypter</code>.
    /// <para>
    /// The <c>encrypt</c> parameter will be <c>true</c> when the data should be encrypted, and
    /// <c>false</c> when the data should be decrypted.
    /// </para>
    /// </remarks>
    /// <param name="encrypt">If set to <c>true</c> encrypt.</param>
    /// <param name="data">Data buffer to encrypt or decrypt.</param>
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
