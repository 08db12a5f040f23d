// Part of the Aspose.Email replacement (see MailMessage.cs): reads an mbox file through MimeKit.
using System;
using System.IO;
using MimeKit;

namespace Aspose.Email.Storage.Mbox
{
    public sealed class MboxrdStorageReader : IDisposable
    {
        private readonly Stream stream;
        private readonly bool leaveOpen;
        private readonly long start;
        private MimeParser parser;
        private int? count;

        public MboxrdStorageReader(Stream stream, bool leaveOpen)
        {
            this.stream = stream;
            this.leaveOpen = leaveOpen;
            start = stream.Position;
        }

        /// <summary>Closes the stream unless the reader was told to leave it open.</summary>
        public void Dispose()
        {
            if (!leaveOpen)
            {
                stream.Dispose();
            }
        }

        /// <summary>The next message, or null at the end of the file or where it is no mbox.</summary>
        public MailMessage ReadNextMessage()
        {
            try
            {
                if (parser == null)
                {
                    parser = new MimeParser(stream, MimeFormat.Mbox);
                }
                return parser.IsEndOfStream ? null : new MailMessage(parser.ParseMessage());
            }
            catch (FormatException)
            {
                return null;
            }
        }

        /// <summary>Counts the messages of the file without moving the reading position.</summary>
        public int GetTotalItemsCount()
        {
            if (count == null)
            {
                long position = stream.Position;
                stream.Position = start;
                MimeParser counter = new MimeParser(stream, MimeFormat.Mbox);
                int messages = 0;
                try
                {
                    for (; !counter.IsEndOfStream; messages++)
                    {
                        counter.ParseMessage();
                    }
                }
                catch (FormatException)
                {
                }
                stream.Position = position;
                count = messages;
            }
            return count.Value;
        }
    }
}
