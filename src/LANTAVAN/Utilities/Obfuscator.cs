namespace LANTAVAN.Utilities
{
    /// <summary>
    /// The encoding of the game's own save files: each byte XOR-ed with a repeating key, so that
    /// Obfuscate and DeObfuscate are the same reversible transform.
    /// </summary>
    public static class Obfuscator
    {
        static readonly byte[] Key = { 0x4C, 0x41, 0x4E, 0x54, 0x41, 0x56, 0x41, 0x4E };

        public static byte[] Obfuscate(byte[] data)
        {
            byte[] output = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
                output[i] = (byte)(data[i] ^ Key[i % Key.Length]);
            return output;
        }

        public static byte[] DeObfuscate(byte[] data)
        {
            return Obfuscate(data);
        }
    }
}
