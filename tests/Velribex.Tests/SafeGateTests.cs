/*
 * Checks that Crypto round-trips a message. The cypher holds eight entries per character, so 39
 * characters give 312, and Decrypt returns the original text.
 */
using Velribex.DLL.SafeGate;
using Xunit;

namespace Velribex.Tests
{
    public class SafeGateTests
    {
        [Fact]
        public void Crypto_DecryptGivesBackTheEncryptedMessage()
        {
            Crypto crypto = new Crypto();
            string message = "Les carottes sont cuites mon capitaine.";

            CCypherMessage cypher = crypto.Encrypt(message);

            Assert.Equal(message.Length * 8, cypher.EncryptedData.Count);
            Assert.Equal(message, crypto.Decrypt(cypher));
        }
    }
}
