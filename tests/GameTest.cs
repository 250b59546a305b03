using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds the example's scene in a save folder of its own and drives it with the host's
/// commands, as a user does from the title screen.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string folder = Path.Combine(Path.GetTempPath(), "publisher-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Directory.CreateDirectory(folder);
		Directory.SetCurrentDirectory(folder);
		Billing.BillingService.answerPaid = false;
		SoundManager.curSoundOn = true;
		Host.Start(folder);
	}

	public void Dispose()
	{
		Engine.Reset();
		Directory.SetCurrentDirectory(Path.GetTempPath());
		Directory.Delete(folder, true);
	}

	/// <summary>Runs the commands; returns what the last one printed.</summary>
	protected string Do(params string[] lines)
	{
		return lines.Select(Host.Do).ToList().LastOrDefault();
	}

	/// <summary>From the title into play: new game, skip the story and the tutorial.</summary>
	protected void Play()
	{
		Do("press StartButton", "press StorySkipBtn", "press TutoSkip");
	}

	protected string Screen()
	{
		return Host.Do("screen");
	}

	protected static Publisher Pub { get { return PublisherManager.Instance().myPub; } }

	protected static TimeManager Clock { get { return TimeManager.Instance(); } }

	protected static SubWindow Sub { get { return SubWindow.Instance(); } }

	/// <summary>The paid edition, which only a test's own call reaches.</summary>
	protected static void Paid()
	{
		GameManager.Instance().freeVersion = false;
	}

	/// <summary>A market book put straight into the publisher's list with stock, as a finished print run leaves it.</summary>
	protected static Book Publish(int index, int stock)
	{
		Book book = BookMarket.Instance().books[index];
		BookMarket.Instance().BookSetting(book);
		book.publisherStock = stock;
		book.orderStage = 1;
		Pub.bookList.Add(book);
		Pub.bookNum++;
		return book;
	}
}
