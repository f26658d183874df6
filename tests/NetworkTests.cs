// Round trip of one real request through the game's own network client (InRoom) and the server
// stand-in: a money change asked by the client is applied to the saved row and answered.
using UnityEngine;
using Xunit;
using yuan;

public class NetworkTests
{
	[Fact]
	public void MoneyRequestReachesTheServerAndItsAnswerReachesTheClient()
	{
		Player.Reset();
		PlayerPrefs.SetString("InAppServerIP", "127.0.0.1:5055");
		GameServer.Server server = GameServer.Server.Start("127.0.0.1:5055");
		InRoom room = InRoom.GetInRoomInstantiate();
		room.Connect();
		Player.Frame();
		Assert.True(room.ServerConnected);

		string device = SystemInfo.deviceUniqueIdentifier;
		room.BindDevice("player1", device);
		MainMenuManage.isSetID = false;
		room.SendID("10001", "1", "Ayla", false, "CH", device, 0, 0f, 0f, 0f);
		Player.Frame();
		Assert.True(MainMenuManage.isSetID);

		InventoryControl.yt.Clear();
		InventoryControl.yt.Add(server.Players.Rows[0].CopyTo());
		int money = int.Parse(server.Players.Rows[0]["Money"].YuanColumnText);
		YuanBackInfo back = new YuanBackInfo("test");
		room.ClientMoney("-100", "0", back);
		Assert.True(back.isUpate);
		Player.Frame();
		Assert.False(back.isUpate);
		Assert.Equal(0, back.opereationResponse.ReturnCode);
		Assert.Equal((money - 100).ToString(), InventoryControl.yt.Rows[0]["Money"].YuanColumnText);
		Assert.Equal((money - 100).ToString(), server.Players.Rows[0]["Money"].YuanColumnText);
	}
}
