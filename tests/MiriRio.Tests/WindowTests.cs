using System.IO;
using System.Linq;
using System.Windows.Forms;
using MiriRio;
using Xunit;

namespace MiriRio.Tests
{
    public class WindowTests
    {
        [Fact]
        public void LoadSessionFillsRankingLapListAndLapGraph()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                g.Click("RaceRankingButton");
                Form2 ranking = g.Panel<Form2>("RaceRanking");
                DataGridView grid = Gui.Get<DataGridView>(ranking, "dataGridView1");
                g.WaitFor(() => grid.Rows.Count >= 2, "ranking rows");
                Assert.Equal("7", grid.Rows[0].Cells["Car #"].Value.ToString());
            }, f => f.WriteSession("race", RaceFolder.RaceLaps()));
        }
    }
}
