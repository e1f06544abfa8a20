// Stands in for the LED pit board device: a WCF service (BasicHttpBinding) at
// http://127.0.0.1:<port>/LedboardControl/service (port 8000 unless given as the first argument)
// implementing the client's ILedboardControl contract. It keeps what Display showed (colour and
// four rows), clears it on ClearDisplay, tracks whether the board is moved in or out and its
// brightness, returns that state from GetLedboard, and prints each call on one line to stdout.
//
// Usage: mono Ledboard.exe [port]
using System;
using System.ServiceModel;
using System.Threading;
using MiriRio.LedboardControlService;

namespace LedboardDevice
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    class LedboardService : ILedboardControl
    {
        Ledboard shown = Empty(LedColors.Red);
        bool movedIn = true;
        float brightness = 1;

        static void Log(string line)
        {
            Console.WriteLine(line);
            Console.Out.Flush();
        }

        static Ledboard Empty(LedColors color)
        {
            return new Ledboard { Color = color, Row1 = "", Row2 = "", Row3 = "", Row4 = "" };
        }

        // "Color|Row1|Row2|Row3|Row4", as the log lines show a board.
        static string Text(Ledboard b)
        {
            return b.Color + "|" + b.Row1 + "|" + b.Row2 + "|" + b.Row3 + "|" + b.Row4;
        }

        public GetLedboardResponse GetLedboard(GetLedboardRequest request)
        {
            Log("GetLedboard " + Text(shown) + " " + (movedIn ? "in" : "out") + " brightness " + brightness);
            return new GetLedboardResponse(new GetLedboardResponseBody(shown));
        }

        public DisplayResponse Display(DisplayRequest request)
        {
            Ledboard b = request.Body.ledboard ?? new Ledboard();
            shown = new Ledboard { Color = b.Color, Row1 = b.Row1 ?? "", Row2 = b.Row2 ?? "", Row3 = b.Row3 ?? "", Row4 = b.Row4 ?? "" };
            Log("Display " + Text(shown));
            return new DisplayResponse(new DisplayResponseBody(true));
        }

        public bool MoveIn()
        {
            movedIn = true;
            Log("MoveIn");
            return true;
        }

        public bool MoveOut()
        {
            movedIn = false;
            Log("MoveOut");
            return true;
        }

        public bool MoveInAsync()
        {
            movedIn = true;
            Log("MoveInAsync");
            return true;
        }

        public bool MoveOutAsync()
        {
            movedIn = false;
            Log("MoveOutAsync");
            return true;
        }

        public bool ClearDisplay()
        {
            shown = Empty(shown.Color);
            Log("ClearDisplay");
            return true;
        }

        public bool AdjustBrightness(float value)
        {
            brightness = value;
            Log("AdjustBrightness " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            return true;
        }

        public GetGeometryResponse GetGeometry(GetGeometryRequest request)
        {
            Log("GetGeometry");
            return new GetGeometryResponse(new GetGeometryResponseBody(new LedboardGeometry()));
        }

        public SaveGeometryResponse SaveGeometry(SaveGeometryRequest request)
        {
            Log("SaveGeometry");
            return new SaveGeometryResponse(new SaveGeometryResponseBody(true));
        }

        public GetCommunicationSettingsResponse GetCommunicationSettings(GetCommunicationSettingsRequest request)
        {
            Log("GetCommunicationSettings");
            return new GetCommunicationSettingsResponse(new GetCommunicationSettingsResponseBody(new LedboardCommunicationSettings()));
        }

        public SaveCommunicationSettingsResponse SaveCommunicationSettings(SaveCommunicationSettingsRequest request)
        {
            Log("SaveCommunicationSettings");
            return new SaveCommunicationSettingsResponse(new SaveCommunicationSettingsResponseBody(true));
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "8000";
            string url = "http://127.0.0.1:" + port + "/LedboardControl/service";
            ServiceHost host = new ServiceHost(new LedboardService(), new Uri(url));
            host.AddServiceEndpoint(typeof(ILedboardControl), new BasicHttpBinding(), "");
            host.Open();
            Console.WriteLine("Ledboard service at " + url);
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
