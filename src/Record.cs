namespace ScanNTagApplication
{
	public abstract class Record 
	{
		public bool activeRecord = true;
	}
}
