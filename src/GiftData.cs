/*
 * Holds one gift entry. Each SetData overload sets either the alliance gift config or the gift
 * config, plus the platform. Only the three-argument form sets time.
 */
using UnityEngine;

public class GiftData {
	
	public AllianceGiftConfig cfg;
	public string platform;
	public GiftConfig giftConfig;
    public int time;
	
	public void SetData(AllianceGiftConfig config, string platform)
	{
		cfg = config;
		this.platform = platform;
	}

	public void SetData(GiftConfig cfg, string platform, int time)
	{
		giftConfig = cfg;
		this.platform = platform;
        this.time = time;
	}
	
	public void SetData(GiftConfig cfg, string platform)
	{
		giftConfig = cfg;
		this.platform = platform;
	}
}
