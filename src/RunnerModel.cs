/// <summary>
/// Singleton runner state whose setters announce changes through ModelBase events. Each speed-up
/// flag ignores a write that does not change it; switching one on sends GET_SPEED_UP, or
/// GET_HUABAN_SPEED for the flower flag, and switching it off sends SPEED_UP_LOSE. The field is
/// stored before the event goes out, so listeners that read the getters see the new state. Reset
/// clears the three flags through their fields, so it sends no events and leaves runDirection and
/// autoColorCount as they are. A change to autoColorCount sends AUTO_COLOR_COUNT_UPDATE.
/// </summary>
public sealed class RunnerModel : ModelBase
{
	static readonly RunnerModel _inst;

	static RunnerModel ()
	{
		_inst = new RunnerModel ();
	}

	RunnerModel ()
	{

	}

	public static RunnerModel inst {
		get { return _inst; }
	}

	public RunDirection runDirection;

	public void Reset ()
	{
		_isSwitchColorSpeedUp = false;
		_isLightningSpeedUp = false;
		_hasHuaban = false;
	}


	bool _isSwitchColorSpeedUp;

	public bool isSwitchColorSpeedUp {
		get{ return _isSwitchColorSpeedUp; }
		set {
			if (_isSwitchColorSpeedUp == value) {
				return;
			}
			_isSwitchColorSpeedUp = value;
			if (_isSwitchColorSpeedUp) {
				SendEvent (RunnerEvent.GET_SPEED_UP);
			} else {
				SendEvent (RunnerEvent.SPEED_UP_LOSE);
			}
		}
	}

	bool _isLightningSpeedUp;

	public bool isLightningSpeedUp {
		get{ return _isLightningSpeedUp; }
		set{ 
			if (_isLightningSpeedUp == value) {
				return;
			}
			_isLightningSpeedUp = value;
			if (_isLightningSpeedUp) {
				SendEvent (RunnerEvent.GET_SPEED_UP);
			} else {
				SendEvent (RunnerEvent.SPEED_UP_LOSE);
			}
		}
	}

	bool _hasHuaban;

	public bool hasHuaban {
		get{ return _hasHuaban; }
		set{ 
			if (_hasHuaban == value) {
				return;
			}
			_hasHuaban = value;
			if (_hasHuaban) {
				SendEvent (RunnerEvent.GET_HUABAN_SPEED);
			} else {
				SendEvent (RunnerEvent.SPEED_UP_LOSE);
			}
		}
	}


	public bool HasSpeedUp ()
	{
		return _hasHuaban || _isLightningSpeedUp || _isSwitchColorSpeedUp;
	}

	int _autoColorCount;
	public int autoColorCount {
		get{ return _autoColorCount; }
		set {
			if (_autoColorCount == value) {
				return;
			}
			_autoColorCount = value;
			SendEvent (RunnerEvent.AUTO_COLOR_COUNT_UPDATE);
		}
	}

}
