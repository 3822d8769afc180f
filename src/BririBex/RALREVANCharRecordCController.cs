/*
 * Runs push-to-talk voice recording from a notification that carries a RecordState. Start stops
 * any capture on the proxy's device and begins a new one, End stops it and sends the recording,
 * and Cancer stops it and discards the audio. The shared chat proxy holds the device name, audio
 * source, gains, clips and the isSendRecord flag, so EndRecord relies on StartRecord having put
 * the microphone clip on that audio source. Captured samples are Speex-compressed through
 * AudioClipCompressor and decoded once to measure their length. Only clips of at least one second
 * are kept in myData and sent as a protocol 4 packet.
 */
using Chat.Net;
using Chat.Voice;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NSpeex;
using UnityEngine;
using XLua;

namespace BririBex
{
    public class RALREVANCharRecordCController:SimpleCommand
    {
        /// <summary>
        /// Fetched from the facade again on each Execute with a non-null body, so StartRecord and
        /// EndRecord need Execute to have set it first.
        /// </summary>
        RALREVANChatPController chatProxy;

        /// <summary>
        /// Looked up once when the command is built; the as-cast leaves it null if the registered
        /// proxy is of another type.
        /// </summary>
        TordaTia.RALREVANGamePController gproxy;

        public RALREVANCharRecordCController()
        {
            gproxy = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
        }

        public override void Execute(INotification notification)
        {
            if (notification.Body != null)
            {
                chatProxy = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;

                RecordState state = (RecordState) notification.Body;

                try
                {
                    if (state == RecordState.Start)
                    {
                        // Stopping the device first means a Start during a recording restarts from
                        // a fresh clip.
                        Microphone.End(chatProxy.deviceName);
                        StartRecord();
                    }
                    else if (state == RecordState.End)
                    {
                        EndRecord(true);
                        // Other sounds come back on after both End and Cancer, matching the mute
                        // in StartRecord.
                        chatProxy.SetOtherSoundEnable(true);
                    }
                    else if (state == RecordState.Cancer)
                    {
                        EndRecord(false);
                        chatProxy.SetOtherSoundEnable(true);
                    }
                }
                catch
                {
                }
            }
        }

        public void StartRecord()
        {
            // With no chat connection, capture never starts and a disconnect tip is raised
            // instead, so other sounds stay as they were.
            if (!chatProxy.Connected)
            {
                SendNotification("ChatMediatorchatserverdisconnecttips");
                return;
            }
            if (Microphone.devices.Length > 0)
            {
                //音效关闭
                chatProxy.SetOtherSoundEnable(false);
                // Records a non-looping clip of at most 60 seconds at 8000 Hz, the same rate
                // DecompressAudioClip uses for the narrow band.
                chatProxy.audioSource.clip =
                    Microphone.Start(chatProxy.deviceName, false, 60, 8000);
                chatProxy.isSendRecord = true;
            }
        }

        public void EndRecord(bool flag)
        {
            // Set before the early return, so a cancel always clears isSendRecord.
            chatProxy.isSendRecord = flag;
            // Read while the device is still recording; it marks how much of the 60-second clip
            // actually holds audio.
            int samplesFinished = Microphone.GetPosition(chatProxy.deviceName);
            Microphone.End(chatProxy.deviceName);
            if (!flag)
                return;
            if (Microphone.devices.Length > 0 && flag && chatProxy.Connected)
            {
                // Holds the whole clip: 60 s at 8000 Hz mono is 480000 floats, of which only the
                // first samplesFinished are copied below.
                float[] dataAll = new
                    float[chatProxy.audioSource.clip.samples * chatProxy.audioSource.clip.channels];
                chatProxy.audioSource.clip.GetData(dataAll, 0);

                float[] data = new float[samplesFinished];
                for (int i = 0; i < samplesFinished; i++)
                {
                    data[i] = dataAll[i];
                }

                // sample receives the encoder's returned count and stays 0 when fewer than 160
                // samples were captured.
                byte[] compressdData = AudioClipCompressor.CompressAudioClipData(data, out chatProxy.sample,
                    BandMode.Narrow, chatProxy.inputGain);
                if (chatProxy.sample > 0)
                {
                    // Decoding the data that was just compressed gives a clip whose length in
                    // seconds decides whether it is long enough to send.
                    chatProxy.recordClip = AudioClipCompressor.DecompressAudioClip(compressdData,
                        chatProxy.sample, 1, false, BandMode.Narrow, chatProxy.outputGain);
                    // Recordings under one second get the too-short tip and are never stored or
                    // sent.
                    if (chatProxy.recordClip.length < 1f)
                    {
                        chatProxy.isSendRecord = false;
                        SendNotification("ChatMediatorrecordlengthshottips");
                    }
                    else
                    {
                        // myData keeps only the latest recording that passed the length check.
                        chatProxy.myData.Clear();
                        chatProxy.myData.Add(compressdData);

                        if (chatProxy.Connected)
                        {
                            // Layout: protocol 4, the sample count the receiver needs to decode,
                            // the compressed length, then the bytes.
                            NetPacket packet = new NetPacket();
                            packet.WriteProtocol(4);
                            packet.WriteInt(chatProxy.sample);
                            packet.WriteInt(compressdData.Length);
                            packet.WriteBytes(compressdData);
                            chatProxy.Send(packet);
                        }
                        else
                        {
                            SendNotification("ChatMediatorchatserverdisconnecttips");
                        }
                    }
                }
                else
                {
                    // A zero count means nothing was encoded, so the recording is treated as too
                    // short.
                    chatProxy.isSendRecord = false;
                    chatProxy.recordClip = null;
                    SendNotification("ChatMediatorrecordlengthshottips");
                }
            }
        }
    }
}
