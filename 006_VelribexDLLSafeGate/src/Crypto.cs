using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Velribex.DLL.Tools.Serialization;
using Velribex.DLL.Tools.FileSystem;
using System.Collections;
using System.Text;
using Velribex.DLL.Tools.Data;
using Velribex.DLL.Data.Path;

namespace Velribex.DLL.SafeGate
{
    public class Crypto
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2011 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2011 Velribex Incorpore. Tous droits reserves.";

        private const int MIN = 20;
        private const int MAX = 40;

        /// <summary>
        /// Instance of the crypto object.
        /// </summary>
        private static Crypto m_Instance;

        /// <summary>
        /// Public key componnent N
        /// </summary>
        private int PUBLIC_N = 21;

        /// <summary>
        /// Public key componnent x
        /// </summary>
        private int PUBLIC_X = 20;

        /// <summary>
        /// Private key component p
        /// </summary>
        private int PRIVATE_P = 3;
        
        /// <summary>
        /// Private key component q
        /// </summary>
        private int PRIVATE_Q = 7;

        /// <summary>
        /// Private and public key base path.
        /// </summary>
        private string m_BasePath = PathCatalog.BASE_PRODUCT_LICENSES_PATH;

        private bool m_KeyWasFound = false;
        public bool KeyWasFound
        {
            get { return m_KeyWasFound; }
        }

        public Crypto()
        {
            if (CFileManager.FileExist(m_BasePath + "\\public.key"))
            {
                m_KeyWasFound = true;
            }
            else
            {
                m_KeyWasFound = false;
            }
        }

        public static Crypto GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new Crypto();
            }
            return m_Instance;
        }

        public void GeneratePublicKey()
        {
            CPublicKey publicKey = new CPublicKey(PUBLIC_N, PUBLIC_X);

            CSerializationToolkit.SerializeObjectToBinary(publicKey, m_BasePath, "public.key");
        }

        public void GeneratePrivateKey()
        {
            CPrivateKey privateKey = new CPrivateKey(PRIVATE_P, PRIVATE_Q);

            CSerializationToolkit.SerializeObjectToBinary(privateKey, m_BasePath, "private.key");
        }

        #region Core function of the cryptographic library.

        private void ComputeKeys()
        {
            List<int> bigPrimeNumberList = GenerateBigPrimeNumber();
            bool keyFound = false;
            while (!keyFound)
            {
                bigPrimeNumberList = GenerateBigPrimeNumber();

                if (ValidateBlumInteger(bigPrimeNumberList[0], bigPrimeNumberList[1]))
                {
                    keyFound = true;
                }
            }

            PRIVATE_P = bigPrimeNumberList[0];
            PRIVATE_Q = bigPrimeNumberList[1];

            PUBLIC_N = PRIVATE_P * PRIVATE_Q;
            PUBLIC_X = PUBLIC_N - 1;
        }

        internal void ComputeKeysTest()
        {
            PRIVATE_P = 30971;
            PRIVATE_Q = 42751;

            PUBLIC_N = PRIVATE_P * PRIVATE_Q;
            PUBLIC_X = PUBLIC_N - 1;
        }

        private bool ValidateBlumInteger(int p, int q)
        {
            if (Math.Abs(p - 3) % 4 == 0 && Math.Abs(q - 3) % 4 == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Validate if the value x is congruent to the value target mod N.
        /// </summary>
        private bool ValidateCongruenceModN(long x, long target, long N)
        {
            if ((x - target) % N == 0)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Encrypt a string message using multiple steps.
        ///     Step 1 : Convert the current message in a sequence of 1 or 0 based on each bit value of each letter or digit.
        ///     For each token bit at index n
        ///         if the token is equal to 1
        ///             Step 2 : Generate a random integer u    (Goal get integral part)
        ///             Step 3 : Validate that GCD(u , N) = 1   (Value u and the N are relatively prime)
        ///             Step 4 : Pow(u, 2) =  u * u             (certify that value u is a square)
        ///             Step 5 : Compute cypher letter : C = u  * u * Pow(x, 1) mod N
        ///         else
        ///             Step 2 : Generate a random integer u    (Goal get integral part)
        ///             Step 3 : Validate that GCD(u , N) = 1   (Value u and the N are relatively prime)
        ///             Step 4 : Pow(u, 2) =  u * u             (certify that value u is a square)
        ///             Step 5 : Compute cypher letter : C = u  * u * Pow(x, 0) mod N
        ///             
        /// </summary>
        public CCypherMessage Encrypt(string message)
        {
            // Step 1 : Convert the current message in binary form
            List<long> messageList = new List<long>();
            BitArray messageBitArray = new BitArray(CDataManipulator.StrToByteArray(message));
            List<byte> messageByteList = new List<byte>(); 
            for(int i = 0 ; i < messageBitArray.Count ; i++)
            {
                if (messageBitArray[i])
                {
                    messageByteList.Add((byte)1);
                }
                else
                {
                    messageByteList.Add((byte)0);
                }
            }

            // Variable declaration : Init all the required variable to pass from one loop to another.
            
            // Random object.
            RandomNumberGenerator rdm = RandomNumberGenerator.Create();
            int randomNumber;
            bool quadraticResidueFound;
            bool relativePrimeFound;
            int quadraticResidueValue;
            int cypherSquareValue;

            CCypherMessage cypherMessage;

            for(int i = 0 ; i < messageByteList.Count ; i++)
            {
                
                // Step 2 : Generate a random integer u    (Goal : to get the integral part)
                quadraticResidueFound = false;
                while (!quadraticResidueFound)
                {
                    relativePrimeFound = false;

                    // Step 3 : Validate that gcd(u , N) = 1   (Value u and the N are relatively prime)
                    while (!relativePrimeFound)
                    {
                        randomNumber = NextRandom(rdm, 1, PUBLIC_N - 1);         // Modulo arithmetic.

                        if (validateGroupUnitModuloN(randomNumber, PUBLIC_N))
                        {
                            relativePrimeFound = true;

                            quadraticResidueValue = (int)Math.Pow(randomNumber, 2);
                            cypherSquareValue = (int)Math.Pow(PUBLIC_X, (byte)messageByteList[i]);
                            // Step 5 : Compute cypher letter : C = u^2 * x^j  (mod N)             
                            messageList.Add((quadraticResidueValue * cypherSquareValue % PUBLIC_N));
                            quadraticResidueFound = true;
                        }
                    }   // End of inner loop.
                }  // End of outer loop
            }

            cypherMessage = new CCypherMessage(messageList);
            return cypherMessage;
        } // End of Encrypt function

        /// <summary>
        /// Decrypt a message 'Cypher message format' based on the private key components.
        /// </summary>
        public string Decrypt(CCypherMessage cypherMessage)
        {
            List<long> cypherList = cypherMessage.EncryptedData;
            String clearMessage = "";
            bool[] clearDataBit = new bool[cypherList.Count];

            for (int i = 0; i < cypherList.Count; i++)
            {
                if (IsQuadraticResidue(cypherList[i], PRIVATE_P, PRIVATE_Q))
                {
                    clearDataBit[i] = false;
                }
                else
                {
                    clearDataBit[i] = true;
                }
            }

            BitArray bitArrayBuff = new BitArray(clearDataBit);
            clearMessage = Encoding.ASCII.GetString(CDataManipulator.ToByteArray(bitArrayBuff));

            return clearMessage;
        }

        /// <summary>
        /// Check for x to define if this value is a quadratic residue based on the private key components p* and q* that splitted the N public component.
        /// </summary>
        private bool IsQuadraticResidue(long x, int p, int q)
        {
            bool isQuadraticResidue = false;
            long pTarget = x % p;
            long qTarget = x % q;

            bool pResult = ValidateCongruenceModN((long)Math.Pow(pTarget, (p - 1) / 2), 1, p);
            bool qResult = ValidateCongruenceModN((long)Math.Pow(qTarget, (q - 1) / 2), 1, q);

            if (pResult && qResult)
            {
                isQuadraticResidue = true;
            }
            else
            {
                isQuadraticResidue = false;
            }

            return isQuadraticResidue;
        }

        /// <summary>
        /// Generate two big prime number.
        /// </summary>
        private List<int> GenerateBigPrimeNumber()
        {
            List<int> returnList = new List<int>();
            RandomNumberGenerator rdm = RandomNumberGenerator.Create();
            int result = NextRandom(rdm, MIN, MAX);
            while (!MillerRabin(result, 500))
            {
                result = NextRandom(rdm, MIN, MAX);
            }
            returnList.Add(result);

            int result2 = NextRandom(rdm, MIN, MAX);
            while (!MillerRabin(result2, 500) || result2 == result)
            {
                result2 = NextRandom(rdm, MIN, MAX);
                while (result2 == result)
                {
                    result2 = NextRandom(rdm, MIN, MAX);
                }
            }

            returnList.Add(result2);
            return returnList;
        }

        /// <summary>
        /// Return a random integer between minValue (inclusive) and maxValue (exclusive).
        /// </summary>
        private static int NextRandom(RandomNumberGenerator rdm, int minValue, int maxValue)
        {
            if (maxValue <= minValue)
            {
                return minValue;
            }

            uint range = (uint)((long)maxValue - minValue);
            uint limit = uint.MaxValue - (uint.MaxValue % range);
            byte[] buffer = new byte[4];
            uint value;
            do
            {
                rdm.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            }
            while (value >= limit);

            return (int)(minValue + (long)(value % range));
        }

        /// <summary>
        /// Indicates if a number is a prime number.
        /// </summary>
        private bool MillerRabin(int number, int loop)
        {
            for (int i = 1; i < loop; i++)
            {
                Random rdm = new Random();

                int value = rdm.Next(1, number - 1);
                if (Witness(value, number))
                {
                    return false;
                }
            }

            return true;
        }

        private bool Witness(int a, int n)
        {
            int numberOfTestExecuted = 1;
            int componentEvenNumber = n - 1;
            while (componentEvenNumber % 2 == 0)
            {
                numberOfTestExecuted++;
                componentEvenNumber /= 2;
            }

            Int32 d = ExpMod(a, componentEvenNumber, n);

            Int32 x;
            for (int i = 1; i < numberOfTestExecuted; i++)
            {
                x = d;
                d = (d * d) % n;
                if (d == 1 && x != 1 && x != (n - 1))
                {
                    return true;
                }
            }

            if (d != 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Exponential modulo function implementation.
        /// </summary>
        private int ExpMod(int a, int b, int n)
        {
            int c = 0;
            int d = 1;

            List<byte> binaryTreeOfB = CDataManipulator.GetBinaryByteArray(b);
            
            for (int i = 0; i < binaryTreeOfB.Count; i++)
            {
                c = 2 * c;

                d = ((d * d) % n);
                if (binaryTreeOfB[i] == 1)
                {
                    c = c + 1;

                    d = (d * a) % n;
                }
            }

            return d;
        }

        private bool validateGroupUnitModuloN(int value1, int value2)
        {
            if (GreaterCommonDivisor(value1, value2) == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compute Greater common divisor of a and b
        /// </summary>
        private long GreaterCommonDivisor(long a, long b)
        {
            long tempNumber;

            while (b != 0)
            {
                tempNumber = a % b;
                a = b;
                b = tempNumber;
            }

            // We return the greater common divisor.
            return (a);
        }
        #endregion

        public void createLicense()
        {
            CCypherMessage cypher = Encrypt("Jaco is watching you XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX If you break that code send us your curriculum vitae");
            CSerializationToolkit.SerializeObjectToBinary(cypher, PathCatalog.BASE_PRODUCT_LICENSES_PATH, "License.knv");
        }

        #region Deprecated Methods

        static void Main(string[] args)
        {
            string message = "Les carottes sont cuites mon capitaine.";
            CCypherMessage cypherMessage = Crypto.GetInstance().Encrypt(message);

            Console.WriteLine("Clear message = " + Crypto.GetInstance().Decrypt(cypherMessage));

            bool[] entryArray = { false, false, false, false, false, false, false, true };
            BitArray entryBitArray = new BitArray(entryArray);
            byte[] entryByteArray = CDataManipulator.ToByteArray(entryBitArray);

            Console.WriteLine("\n\n\n");
            for (int i = 0; i < entryByteArray.Length; i++)
            {
                Console.Write((int)entryByteArray[i]);
            }

            Console.Read();
        }
        #endregion

    }
}
