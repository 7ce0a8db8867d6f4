/*
 * Talks FTP over a raw TCP control socket. Each public operation logs in on first use (USER, then
 * PASS, then CWD to FtpFolder) and sets binary type before it moves file data. Each transfer then
 * opens a fresh passive-mode data socket through PASV. sendCommand writes a command and at once
 * reads the reply, so the shared fields reply and retValue hold the last server response, which
 * callers check against the FTP codes they expect. One buffer serves both control replies and file
 * data. Upload reports progress through ProcessPercentageChanged, and Close sends QUIT and resets
 * the state so the next call logs in again.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Windows.Forms;
using HJCommon.Helper;
using System.Net;


namespace HJCommon
{
    public class FtpManager
    {
        /// <summary>
        /// Size of the shared buffer; readLine also treats a receive shorter than this as the end
        /// of the server's reply.
        /// </summary>
        static int BLOCK_SIZE = 1024;

        /// <summary>
        /// Set only after USER/PASS succeed and cleared by cleanup; public operations test it to
        /// log in lazily.
        /// </summary>
        bool logined = false;
        /// <summary>
        /// Shared by control-reply reads and file transfers, so two operations must not run at the
        /// same time on one instance.
        /// </summary>
        byte[] buffer = new byte[BLOCK_SIZE];
        /// <summary>
        /// Three-digit code parsed from the last reply line, e.g. 220 from "220 ready".
        /// </summary>
        int retValue;
        /// <summary>
        /// Despite its name this is Encoding.Default, the system ANSI code page, used both to
        /// encode commands and to decode replies.
        /// </summary>
        Encoding ASCII = Encoding.Default;
        /// <summary>
        /// Last final reply line; Substring(4) skips the code and the separator and becomes the
        /// text of thrown IOExceptions.
        /// </summary>
        string reply;
        /// <summary>
        /// Accumulates raw received text inside readLine; readReply empties it before each reply.
        /// </summary>
        string message;
        Socket clientSocket;
        bool canAnonymous = false;
        string userName = "";
        string password = "";
        string ftpFolder = "";
        string ftpHost;
        int ftpPort;
        /// <summary>
        /// Stored and exposed through MaxUploadKBSize; Upload does not consult it.
        /// </summary>
        long maxUploadKBSize = 0;

        /// <summary>
        /// Raised during Upload with a whole percentage from 0 to 100.
        /// </summary>
        public event ProcessPercentageChangedEventHandler ProcessPercentageChanged;

        /// <summary>
        /// 是否支持匿名登录
        /// </summary>
        public bool CanAnonymous
        {
            get { return canAnonymous; }
            set { canAnonymous = value; }
        }

        public string FtpHost
        {
            get { return ftpHost; }
            set { ftpHost = value; }
        }

        public int FtpPort
        {
            get { return ftpPort; }
            set { ftpPort = value; }
        }

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public string FtpFolder
        {
            get { return ftpFolder; }
            set { ftpFolder = value; }
        }


        public long MaxUploadKBSize
        {
            get { return maxUploadKBSize; }
            set { maxUploadKBSize = value; }
        }

      

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="remoteFileName"></param>
        public void Upload(string fileName, string remoteFileName)
        {
            // Reported before login, so a listener sees progress reset even when Login later
            // throws.
            OnPercentageChanged(0);

            if (!logined)
                Login();
            SetBinaryMode(true);
            // The passive data connection is opened before STOR so the server has a connected data
            // channel to receive on.
            Socket cSocket = createDataSocket();
            sendCommand("STOR " + remoteFileName);

            // 125 (data connection already open) or 150 (opening) mean the server is ready; any
            // other code aborts before the local file is read.
            if (!(retValue == 125 || retValue == 150))
                throw new IOException(reply.Substring(4));

            FileStream input = new
                FileStream(fileName, FileMode.Open);
            Console.WriteLine("Uploading file "
                              + fileName + " to " + ftpFolder);

            // For a 2500-byte file the reported values are 1024*100/2500 = 40, then 2048*100/2500
            // = 81, then 100; an empty file breaks out before any division.
            int bytesRead;
            long currentReadBytes = 0;
            long totalFileBytes = input.Length;
            while (true)
            {
                bytesRead = input.Read
                    (buffer, 0, buffer.Length);
                if (bytesRead == 0)
                    break;
                cSocket.Send(buffer, bytesRead, 0);

                //增加进度条
                currentReadBytes += bytesRead;

                //进度条
                OnPercentageChanged((int)((currentReadBytes * 100) / totalFileBytes));
            }
            // Sent after the loop so 100 is also reported for an empty file.
            OnPercentageChanged(100);

            input.Close();
            // Closing the data socket tells the server the file is complete; only then does the
            // completion reply (226 or 250) arrive.
            if (cSocket.Connected)
                cSocket.Close();
            readReply();
            if (!(retValue == 226 || retValue == 250))
                throw new IOException(reply.Substring(4));
        }



        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="remFileName"></param>
        /// <param name="locFileName"></param>
        /// <returns></returns>
        public bool Download(string remFileName, string locFileName)
        {
            if (!logined)
                Login();
            // Passing true sends TYPE I, so the file arrives byte for byte.
            SetBinaryMode(true);

            // An empty local name reuses the remote name, resolved against the process's current
            // directory.
            if (locFileName.Equals(""))
                locFileName = remFileName;

            // Creating the file up front surfaces path or permission errors before any FTP
            // traffic; the error is printed and rethrown.
            if (!File.Exists(locFileName))
            {
                try
                {
                    FileStream outPutStream = File.Create(locFileName);
                    outPutStream.Close();

                }
                catch (Exception fnfe)
                {
                    Console.WriteLine(fnfe);
                    throw (fnfe);
                }
            }

            // FileMode.Create truncates an existing file, so no old bytes remain after a shorter
            // download.
            FileStream output = new
                FileStream(locFileName, FileMode.Create);
            Socket cSocket = createDataSocket();
            sendCommand("RETR " + remFileName);
            if (!(retValue == 150 || retValue == 125))
                throw new IOException();
            // Reads until Receive returns 0, which happens when the server closes the data
            // connection; the final zero-length Write adds nothing.
            while (true)
            {
                int bytes = cSocket.Receive
                    (buffer, buffer.Length, 0);
                output.Write(buffer, 0, bytes);



                if (bytes <= 0)
                    break;
            }
            output.Close();
            if (cSocket.Connected)
                cSocket.Close();
            Console.WriteLine("");
            readReply();

            if (!(retValue == 226 || retValue == 250))
                throw new IOException(reply.Substring(4));

            return true;
        }


        /// <summary>
        /// 删除服务器上的文件
        /// </summary>
        /// <param name="fileName"></param>
        public void DeleteFileOnServer(string fileName)
        {
            if (!logined)
                Login();
            // DELE succeeds only on exactly 250.
            sendCommand("DELE " + fileName);

            if (retValue != 250)
                throw new IOException(reply.Substring(4));
        }

        /// <summary>
        /// Ftp Login
        /// </summary>
        void Login()
        {
            // A new control socket is created on every login; cleanup disposes the previous one.
            clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream,
                                      ProtocolType.Tcp);

            // Only the first address returned for the host is used, on an IPv4 socket.
            IPEndPoint ep = new IPEndPoint(Dns.Resolve(ftpHost).AddressList[0], ftpPort);
            
            try
            {
                clientSocket.Connect(ep);
            }
            catch (Exception)
            {
                throw new IOException("Couldn't connect to " + "remote server");
            }

            readReply();
            // 220 is the server's greeting; any other code closes the connection and throws with
            // the reply text.
            if (retValue != 220)
            {
                Close();
                throw new IOException(reply.Substring(4));
            }

            Console.WriteLine("USER " + userName);
            sendCommand("USER " + userName);

            // 230 means logged in without a password, and 331 means a password is required; 230
            // skips the PASS step.
            if (retValue != 331 && retValue != 230)
            {
                cleanup();
                throw new IOException(reply.Substring(4));
            }

            if (retValue != 230)
            {
                Console.WriteLine("PASS xxx");
                sendCommand("PASS " + password);

                // 202 (command superfluous) is accepted as success along with 230.
                if (retValue != 230 && retValue != 202)
                {
                    cleanup();
                    throw new IOException(reply.Substring(4));
                }
            }

            logined = true;
            Console.WriteLine("Connected to " + ftpHost);

            // logined is already true here, so Changedir does not re-enter Login.
            Changedir(ftpFolder);
        }

        /// <summary>
        /// 改变当前的文件夹
        /// </summary>
        /// <param name="dirName"></param>
        void Changedir(string dirName)
        {
            // "." or an empty FtpFolder means stay in the login directory and sends no CWD.
            if (dirName.Equals(".") || dirName.Length == 0)
                return;

            if (!logined)
                Login();
            sendCommand("CWD " + dirName);

            if (retValue != 250)
                 throw new IOException(reply.Substring(4));
            ftpFolder = dirName;
            Console.WriteLine("Current directory is "
                              + ftpFolder);
        }


        /// <summary>
        /// 设置下载方式
        /// </summary>
        /// <param name="mode">
        /// mode为true的时候是压缩传送
        /// </param>
        void SetBinaryMode(bool mode)
        {
            // true selects TYPE I (binary image) and false selects TYPE A (ASCII); the server must
            // answer 200.
            if (mode)
                sendCommand("TYPE I");
            else
                sendCommand("TYPE A");
            if (retValue != 200)
                throw new IOException(reply.Substring(4));
        }


        /// <summary>
        /// 关闭连接
        /// </summary>
        public void Close()
        {
            // QUIT is sent only while a control socket exists; cleanup then closes it and clears
            // logined.
            if (clientSocket != null)
                sendCommand("QUIT");
            cleanup();
            Console.WriteLine("Closing...");
        }

        void readReply()
        {
            message = "";
            reply = readLine();
            retValue = Int32.Parse(reply.Substring(0, 3));
        }

        void cleanup()
        {
            if (clientSocket != null)
            {
                clientSocket.Close();
                clientSocket = null;
            }
            logined = false;
        }


        /// <summary>
        /// Receives until a chunk shorter than the buffer arrives, then splits on '\n' and keeps
        /// the second-to-last piece, which is the last complete line. For "230-Hi\r\n230 OK\r\n"
        /// the pieces are "230-Hi\r", "230 OK\r" and "", so "230 OK\r" is kept.
        /// </summary>
        string readLine()
        {
            int read = 0;
            while (true)
            {
                read = clientSocket.Receive(buffer,
                                            buffer.Length, 0);
                message += ASCII.GetString(buffer, 0, read);
                if (read < buffer.Length)
                {
                    break;
                }
            }

            char[] seperator ={ '\n' };
            string[] mess = message.Split(seperator);
            if (message.Length > 2)
                message = mess[mess.Length - 2];
            else
                message = mess[0];

            // A fourth character other than a space (e.g. '-') marks a multi-line reply that is
            // still in progress; the recursive call appends more data and picks the line again.
            if (!message.Substring(3, 1).Equals(" "))
                return readLine();
            for (int k = 0; k < mess.Length - 1; k++)
            {
                Console.WriteLine(mess[k]);
            }
            return message;
        }

        void sendCommand(string command)
        {
            // FTP commands end with CRLF.
            Byte[] cmdBytes =
                ASCII.GetBytes((command + "\r\n").ToCharArray());
            clientSocket.Send(cmdBytes, cmdBytes.Length, 0);
            readReply();
        }

        /// <summary>
        /// Sends PASV, expects 227, and parses the six comma-separated numbers between the
        /// parentheses. The first four form the host and the last two the port; for 19 and 137 the
        /// port is 19*256+137 = 5001.
        /// </summary>
        Socket createDataSocket()
        {
            sendCommand("PASV");
            if (retValue != 227)
                throw new IOException(reply.Substring(4));

            int index1 = reply.IndexOf('(');
            int index2 = reply.IndexOf(')');
            string ipData =
                reply.Substring(index1 + 1, index2 - index1 - 1);
            int[] parts = new int[6];

            int len = ipData.Length;
            int partCount = 0;
            string buf = "";

            // Digits are collected into buf; a comma or the last character ends a number. Any
            // other character, an empty number, or a seventh number (the parts store fails) raises
            // "Malformed PASV reply".
            for (int i = 0; i < len && partCount <= 6; i++)
            {
                char ch = Char.Parse(ipData.Substring(i, 1));
                if (Char.IsDigit(ch))
                    buf += ch;
                else if (ch != ',')
                    throw new IOException("Malformed PASV reply: " +
                                             reply);

                if (ch == ',' || i + 1 == len)
                {
                    try
                    {
                        parts[partCount++] = Int32.Parse(buf);
                        buf = "";
                    }
                    catch (Exception)
                    {
                        throw new IOException("Malformed PASV reply: "
                                                 + reply);
                    }
                }
            }

            string ipAddress = parts[0] + "." + parts[1] + "." +
                                parts[2] + "." + parts[3];

            int port = (parts[4] << 8) + parts[5];

            Socket s = new Socket(AddressFamily.InterNetwork,
                                  SocketType.Stream, ProtocolType.Tcp);
            // A 5000 ms send timeout on the data socket.
            s.SetSocketOption
                (SocketOptionLevel.Socket,
                 SocketOptionName.SendTimeout,5000);
            IPEndPoint ep =
                new IPEndPoint(Dns.Resolve(ipAddress).AddressList[0],
                               port);

            try
            {
                s.Connect(ep);
            }
            catch
            {
                throw new IOException
                    ("Can't connect to remote     server");
            }
            return s;
        }


        void OnPercentageChanged(int percentage)
        {
            if (ProcessPercentageChanged != null)
            {
                this.InvokeEvents(ProcessPercentageChanged, percentage);
            }
        }

        /// <summary>
        /// 发布带参数的异步消息
        /// </summary>
        /// <param name="Event"></param>
        /// <param name="args"></param>
        public void InvokeEvents(Delegate Event, params object[] args)
        {
            // Calls each subscriber separately. If the subscriber belongs to a Control that needs
            // marshalling, Control.Invoke blocks until the handler has run on that control's
            // thread, and a control that is being disposed is skipped. Other subscribers run
            // directly through DynamicInvoke. A failure is logged and not rethrown, so the
            // remaining subscribers still run.
            if (Event != null)
            {
                Delegate[] tmp = Event.GetInvocationList();

                foreach (Delegate d in tmp)
                {
                    Control target = d.Target as Control;
                    if (target != null && target.InvokeRequired)
                    {
                        if (target.Disposing)
                        {
                            continue;
                        }

                        try
                        {
                            target.Invoke(d, args);
                        }
                        catch (Exception ex)
                        {
                            // The logged exception carries only the target's ToString text.
                            ex = new Exception(d.Target.ToString());
                            ExceptionHelper.Instance.WriteEmailLog(ex, false, "");
                        }
                    }
                    else
                    {
                        try
                        {
                            d.DynamicInvoke(args);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHelper.Instance.WriteConsoleLog("发生一次异步调用错误！" + ex.ToString());
                        }
                    }
                }
            }
        }
    }
}
