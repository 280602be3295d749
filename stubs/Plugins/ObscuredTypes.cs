// Stand-in for the Anti-Cheat Toolkit's obscured types (namespace CodeStage.AntiCheat.ObscuredTypes):
// the static Encrypt/Decrypt of ObscuredInt and ObscuredFloat, which XOR the value (a float through
// its bits) with a crypto key. The keys are the toolkit's defaults, so Decrypt(0) is not 0.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        const int cryptoKey = 444444;

        public static int Encrypt(int value) { return value ^ cryptoKey; }
        public static int Decrypt(int value) { return value ^ cryptoKey; }
    }

    public struct ObscuredFloat
    {
        const int cryptoKey = 230887;

        public static int Encrypt(float value) { return BitConverter.SingleToInt32Bits(value) ^ cryptoKey; }
        public static float Decrypt(int value) { return BitConverter.Int32BitsToSingle(value ^ cryptoKey); }
    }
}
