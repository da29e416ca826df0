// Stand-in for the VC1 drive's fault flash, the device at the far end of the serial cable: it
// answers FormFaultRecRead's page-read requests from a flash image file (0xFF past its end, as
// erased flash). socat runs it with its standard input and output joined to a pseudo-terminal.
using System;
using System.IO;

class VC1FlashStub
{
    // CRC16 with polynomial 0xA001 and start value 0xFFFF, the one the read protocol uses.
    static ushort Crc16(byte[] bytes, int count)
    {
        ushort crc = 0xffff;
        for (int i = 0; i < count; i++)
        {
            crc ^= bytes[i];
            for (int j = 0; j < 8; j++)
            {
                crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
        }
        return crc;
    }

    static void Main(string[] args)
    {
        byte[] image = args.Length > 0 ? File.ReadAllBytes(args[0]) : new byte[0];
        Stream input = Console.OpenStandardInput();
        Stream output = Console.OpenStandardOutput();
        // A request: 'F', a 32-bit address, a 16-bit length, the CRC16 of those 7 bytes.
        byte[] request = new byte[9];
        int have = 0;
        int got;

        while ((got = input.Read(request, have, 9 - have)) > 0)
        {
            have += got;
            // Drops bytes until a request starts at request[0], so a bad CRC gets no answer.
            while (have > 0 && (request[0] != 'F' || (have == 9 && Crc16(request, 7) != BitConverter.ToUInt16(request, 7))))
            {
                Array.Copy(request, 1, request, 0, --have);
            }
            if (have < 9)
            {
                continue;
            }
            uint address = BitConverter.ToUInt32(request, 1);
            int length = BitConverter.ToUInt16(request, 5);
            // The reply: the 7 request bytes, the data, the CRC16 of those 7 + length bytes.
            byte[] reply = new byte[7 + length + 2];
            Array.Copy(request, reply, 7);
            for (int i = 0; i < length; i++)
            {
                reply[7 + i] = address + i < image.Length ? image[address + i] : (byte)0xFF;
            }
            ushort crc = Crc16(reply, 7 + length);
            reply[7 + length] = (byte)crc;
            reply[8 + length] = (byte)(crc >> 8);
            output.Write(reply, 0, reply.Length);
            output.Flush();
            have = 0;
        }
    }
}
