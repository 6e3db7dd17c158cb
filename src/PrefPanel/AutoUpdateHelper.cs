/*
 * Asks a separate updater service over a local named pipe to start installing an update, or starts
 * the updater executable directly for the admin path. CheckForUpdates serializes a trigger message
 * to JSON. CommunicateWithUpdaterService sends it as one line. IsUpdateInstallationTriggered then
 * reads one line back and sends a Disconnect line only after an InstallationStart reply. Timeouts,
 * pipe errors, parse errors, an empty reply or a reply of an unexpected type are logged and
 * reported as Int32.MaxValue instead of an exit code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using UpdaterServiceUtility.Models;
using Newtonsoft.Json;

namespace PrefPanel
{
  public class AutoUpdateHelper : IAutoUpdateHelper
  {
    /// <summary>
    /// The service has to listen on exactly this name, since the client connects to it on the local
    /// machine (".").
    /// </summary>
    private const string UpdaterServicePipeName = "UpdaterServicePipe-800fad42-1d0f-4f66-8e18-8a0938cdc721";
    /// <summary>
    /// Command-line argument handed to the updater executable by AdminCheckForUpdates.
    /// </summary>
    private const string LaunchUpdateFromTray = "fromsystray";

    /// <summary>
    /// Returns the exit code the service reports once installation starts, or Int32.MaxValue
    /// (2147483647 as a uint) when anything fails.
    /// </summary>
    public uint CheckForUpdates()
    {
      try
      {
        UpdateMessage updateMessage = new UpdateMessage
        {
          MessageType = MessageType.TriggerUpdateInstallation
        };

        string serializedUpdateMessage = JsonConvert.SerializeObject(updateMessage);

        return CommunicateWithUpdaterService(serializedUpdateMessage);
      }
      catch (Exception exception)
      {
        NativeUpdaterHelper.WriteUILog($"Error occurred while triggering update validation and installation {exception}");
        return Int32.MaxValue;
      }
    }

    /// <summary>
    /// The updater is started and left running: nothing waits for it to exit or reads its exit
    /// code.
    /// </summary>
    public void AdminCheckForUpdates(string tempLocPath)
    {
      var updaterProc = new Process();
      updaterProc.StartInfo.FileName = Path.Combine(tempLocPath, "ObrotroReceiverUpdater.exe");
      // The argument string begins with a space, matching the text written to the log on the next
      // line.
      updaterProc.StartInfo.Arguments = $" {LaunchUpdateFromTray}";
      updaterProc.StartInfo.UseShellExecute = true;
      NativeUpdaterHelper.WriteUILog("Starting Updater by client: PrefPanel with cmdLineArgs: " + $" {LaunchUpdateFromTray}");
      updaterProc.Start();
      // Dispose only releases this process object's handle, so the updater it started keeps
      // running.
      updaterProc.Dispose();
    }

    private uint CommunicateWithUpdaterService(string serializedUpdateMessage)
    {
      NamedPipeClientStream clientPipe = null;
      try
      {
        clientPipe = new NamedPipeClientStream(
          ".",
          UpdaterServicePipeName,
          PipeDirection.InOut);
        // Waits up to 5000 ms for the service; a TimeoutException lands in the catch below and
        // yields Int32.MaxValue.
        clientPipe.Connect(5000);
        // ReadMode can only be set on a connected pipe, so this has to follow Connect.
        clientPipe.ReadMode = PipeTransmissionMode.Message;
        NativeUpdaterHelper.WriteUILog("connecting to pipe: " + UpdaterServicePipeName);
        var writer = new StreamWriter(clientPipe);
        var reader = new StreamReader(clientPipe);

        // The service is expected to read line-delimited JSON, so WriteLine's trailing newline
        // ends the message.
        writer.WriteLine(serializedUpdateMessage);
        // StreamWriter buffers its output, so without Flush the message may never reach the
        // service while ReadLine waits for a reply.
        writer.Flush();
        NativeUpdaterHelper.WriteUILog("Message sent to pipe - " + UpdaterServicePipeName + ": " + serializedUpdateMessage);
        // The reader and writer share the one pipe, which stays open until the finally block
        // disposes it.
        return IsUpdateInstallationTriggered(reader, writer);
      }
      catch (Exception exception)
      {
        NativeUpdaterHelper.WriteUILog(
           $"Communication with updater service failed: {exception}");
        NativeUpdaterHelper.WriteUILog("Make sure CWA Updater Service is up and running.");
        return Int32.MaxValue;
      }
      finally
      {
        // Disposing the pipe closes the connection for the reader and writer too, which are not
        // used after this point.
        clientPipe?.Dispose();
        NativeUpdaterHelper.WriteUILog("Named pipe client resources disposed off successfully.");
      }
    }

    private uint IsUpdateInstallationTriggered(StreamReader reader, StreamWriter writer)
    {
      // Starts as the failure value, so a reply of any type other than InstallationStart also
      // returns Int32.MaxValue.
      uint updaterRetval = Int32.MaxValue;
      // Blocks until the service sends a full line; null comes back if the pipe closes first.
      string responseMessage = reader.ReadLine();
      if (string.IsNullOrWhiteSpace(responseMessage))
      {
        NativeUpdaterHelper.WriteUILog("Updater Service got disconnected or crashed.");
        return updaterRetval;
      }
      NativeUpdaterHelper.WriteUILog("Message received from updater service as response of trigger update installation: " + responseMessage);
      try
      {
        // The JSON is read first as the base message only to learn its type, then parsed again
        // below as InstallationMessage to get ExitCode.
        var responseMsg = JsonConvert.DeserializeObject<NamedPipeMessage>(responseMessage);
        if (responseMsg.MessageType.Equals(MessageType.InstallationStart))
        {
          updaterRetval = JsonConvert.DeserializeObject<InstallationMessage>(responseMessage).ExitCode;
          // Disconnect is sent only after an InstallationStart reply; an Error reply just ends the
          // exchange.
          SendDisconnectMessage(writer);
        }
        else if (responseMsg.MessageType.Equals(MessageType.Error))
        {
          updaterRetval = Int32.MaxValue;
        }
      }
      catch (Exception exception)
      {
        NativeUpdaterHelper.WriteUILog($"Response of trigger update message parsing failed: {exception}");
        updaterRetval = Int32.MaxValue;
      }

      NativeUpdaterHelper.WriteUILog($"Update installation triggered by updater service: {updaterRetval}");
      return updaterRetval;
    }

    /// <summary>
    /// A failure here is logged and swallowed, so the exit code already read is still returned to
    /// the caller.
    /// </summary>
    private void SendDisconnectMessage(StreamWriter writer)
    {
      try
      {
        var disconnectMessage = new NamedPipeMessage
        {
          MessageType = MessageType.Disconnect
        };
        string serializedUpdateMessage = JsonConvert.SerializeObject(disconnectMessage);
        writer.WriteLine(serializedUpdateMessage);
        writer.Flush();
        NativeUpdaterHelper.WriteUILog("Disconnect message sent to updater service: " + serializedUpdateMessage);
      }
      catch (Exception exception)
      {
        NativeUpdaterHelper.WriteUILog(
          $"Disconnect message sending to updater service failed: {exception}");
      }
    }
  }
}
