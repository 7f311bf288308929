// Part of the stand-in exam server (see ExamServer.cs): the MTOM encoding of its /ExamService/.
// Mono's MTOM client sends the MIME headers inside the body, which Mono's own MTOM service refuses;
// this encoder reads them from the body and answers with a fixed boundary that its ContentType names.
using System;
using System.IO;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;

namespace ExamServer
{
    class MtomEncoding : MessageEncodingBindingElement
    {
        readonly MtomMessageEncodingBindingElement mtom = new MtomMessageEncodingBindingElement(MessageVersion.Soap12WSAddressing10, Encoding.UTF8);

        public static Binding Binding()
        {
            return new CustomBinding(new MtomEncoding(), new HttpTransportBindingElement { MaxReceivedMessageSize = 20971520 });
        }

        public override MessageVersion MessageVersion
        {
            get { return mtom.MessageVersion; }
            set { mtom.MessageVersion = value; }
        }

        public override BindingElement Clone()
        {
            return new MtomEncoding();
        }

        public override MessageEncoderFactory CreateMessageEncoderFactory()
        {
            return new Factory(mtom.CreateMessageEncoderFactory().Encoder);
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelListener<TChannel>();
        }

        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            return context.CanBuildInnerChannelListener<TChannel>();
        }

        class Factory : MessageEncoderFactory
        {
            readonly Encoder encoder;

            public Factory(MessageEncoder mtom)
            {
                encoder = new Encoder(mtom);
            }

            public override MessageEncoder Encoder { get { return encoder; } }

            public override MessageVersion MessageVersion { get { return encoder.MessageVersion; } }
        }

        class Encoder : MessageEncoder
        {
            const string Boundary = "exam-paper-boundary";
            const string Start = "http://tempuri.org/0";
            readonly MessageEncoder mtom;

            public Encoder(MessageEncoder mtom)
            {
                this.mtom = mtom;
            }

            public override string ContentType
            {
                get { return "multipart/related; type=\"application/xop+xml\"; boundary=\"" + Boundary + "\"; start=\"<" + Start + ">\"; start-info=\"application/soap+xml\""; }
            }

            public override string MediaType { get { return "multipart/related"; } }

            public override MessageVersion MessageVersion { get { return mtom.MessageVersion; } }

            public override bool IsContentTypeSupported(string contentType)
            {
                // Accepts every content type, where the base MessageEncoder accepts only one
                // matching its own media type.
                return true;
            }

            public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
            {
                return mtom.ReadMessage(buffer, bufferManager, null);
            }

            public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
            {
                return mtom.ReadMessage(stream, maxSizeOfHeaders, null);
            }

            public override void WriteMessage(Message message, Stream stream)
            {
                XmlDictionaryWriter writer = XmlDictionaryWriter.CreateMtomWriter(stream, Encoding.UTF8, int.MaxValue, "application/soap+xml", Boundary, Start, false, false);
                message.WriteMessage(writer);
                writer.Flush();
            }

            public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
            {
                MemoryStream stream = new MemoryStream();
                WriteMessage(message, stream);
                byte[] buffer = bufferManager.TakeBuffer(messageOffset + (int)stream.Length);
                Array.Copy(stream.GetBuffer(), 0, buffer, messageOffset, (int)stream.Length);
                return new ArraySegment<byte>(buffer, messageOffset, (int)stream.Length);
            }
        }
    }
}
