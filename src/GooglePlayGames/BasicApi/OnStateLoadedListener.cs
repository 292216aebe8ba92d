namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Takes a flag for the direction and returns the transformed buffer.
	/// </summary>
	public delegate byte[] BufferEncrypter (bool encrypt, byte[] data);

	/// <summary>
	/// Listener for callbacks handling cloud saved game state.
	/// </summary>
	public interface OnStateLoadedListener
	{
		/// <summary>
		/// Callback called when a cloud state has been loaded.
		/// </summary>
		void OnStateLoaded (bool success, int slot, byte[] data);
		
		/// <summary>
		/// Handler for cloud save conflicts.
		/// </summary>
		byte[] OnStateConflict (int slot, byte[] localData, byte[] serverData);

		/// <summary>
		/// Callback called when state has been written to the cloud.
		/// </summary>
		void OnStateSaved(bool success, int slot);
	}
}
