CREATE TABLE Master (Id int PRIMARY KEY, Title nvarchar(50), Type int);
INSERT INTO Master (Id, Title, Type) VALUES
(1, 'Pune', 1), (2, 'Mumbai', 1), (3, 'Nagpur', 1),
(4, 'Reading', 2), (5, 'Music', 2), (6, 'Cricket', 2),
(7, 'Male', 3), (8, 'Female', 3);
